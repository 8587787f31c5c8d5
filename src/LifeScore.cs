/*
 * Shows the player's life count in a label and refreshes it whenever the controller reports a
 * gained or lost life.
 */
using UnityEngine;

public class LifeScore : MonoBehaviour {

	private UILabel label;

	void Start () {
		label = transform.GetComponent<UILabel>();
		label.text = MasterController.instance.Life+"";
		MasterController.instance.OnWinLife += LifeChange;
		MasterController.instance.OnLoseLife += LifeChange;
	}

	/// <summary>
	/// Unsubscribes because the controller survives scene loads and would otherwise keep calling
	/// into this destroyed label.
	/// </summary>
	void OnDestroy () {
		MasterController.instance.OnWinLife -= LifeChange;
		MasterController.instance.OnLoseLife -= LifeChange;
	}
	
	
	void Update () {
	
	}

	public void LifeChange() {
		label.text = MasterController.instance.Life+"";
	}
}
