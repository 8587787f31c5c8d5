// Stand-in for the NGUI interface library: the widgets that the game's scripts use, holding their values.
// A tap is the OnClick message sent to the tapped object (Engine.Send).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled }

	public Color color = new Color(1, 1, 1, 1);

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}
