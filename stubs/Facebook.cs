// Stand-in for the Facebook SDK's loader: a compiled loader hands the SDK the platform
// implementation, kept on the SDK's persistent object.
using UnityEngine;

public static class FB
{
	public static Facebook.IFacebook FacebookImpl { get; private set; }

	public abstract class CompiledFacebookLoader : MonoBehaviour
	{
		protected abstract Facebook.IFacebook fb { get; }
		void Start() { FacebookImpl = fb; Destroy(this); }
	}
}

namespace Facebook
{
	public interface IFacebook { }
	public class IOSFacebook : MonoBehaviour, IFacebook { }

	public static class FBComponentFactory
	{
		private static GameObject facebookObject;
		/// <summary>The SDK's persistent object, with T added once.</summary>
		public static T GetComponent<T>() where T : MonoBehaviour
		{
			if (!facebookObject) { facebookObject = new GameObject("UnityFacebookSDKPlugin"); Object.DontDestroyOnLoad(facebookObject); }
			return facebookObject.GetComponent<T>() ?? facebookObject.AddComponent<T>();
		}
	}
}
