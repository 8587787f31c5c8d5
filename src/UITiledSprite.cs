using UnityEngine;

/// <summary>
/// Runs in edit mode so the sprite also renders tiled in the editor.
/// </summary>
[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Automatically set the sprite type to 'Tiled'
	/// </summary>

	public override Type type { get { return Type.Tiled; } }
}
