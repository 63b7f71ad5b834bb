/*
 * A sliced sprite whose reported draw type is always tiled.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	// Override the type to be of type UITileSprite
	override public Type type { get { return Type.Tiled; } }
}
