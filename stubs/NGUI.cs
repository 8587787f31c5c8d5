// Stand-in for the NGUI interface library: the widgets that the game's scripts use, holding their values.
// A tap is the OnClick message sent to the tapped object (Engine.Send).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string shown = "";

	// A destroyed label can't be changed: the engine refuses it.
	public string text
	{
		get { return shown; }
		set {
			if (destroyed) throw new System.InvalidOperationException("The label " + gameObject.name + " has been destroyed");
			shown = value;
		}
	}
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
