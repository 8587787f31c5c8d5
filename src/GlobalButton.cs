using UnityEngine;

/// <summary>
/// Raises onClick when NGUI sends the button its OnClick message.
/// </summary>
public class GlobalButton : MonoBehaviour
{
	public event System.Action onClick;

	private void OnClick()
	{
		if(onClick != null)
			onClick();
	}
}
