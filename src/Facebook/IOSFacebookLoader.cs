namespace Facebook  
{
  using UnityEngine;

  /// <summary>
  /// Use this class for iOS targets  
  /// </summary>
  public class IOSFacebookLoader : FB.CompiledFacebookLoader
  {

    protected override IFacebook fb
    {
        get
        {
            return FBComponentFactory.GetComponent<IOSFacebook>();
        }
    }
  }
}
