using UnityEngine;

public class LevelDisplay : MonoBehaviour {

	private UILabel label;

	/// <summary>
	/// Shows the saved level at start and then follows every later CurrentLevel change.
	/// </summary>
	void Start () {
		label = transform.GetComponent<UILabel>();
		label.text = "Level "+MasterController.instance.CurrentLevel+"";
		// The subscription is never removed, so the handler stays on the persistent controller.
		MasterController.instance.OnLevelChange += this.LevelChange;
	}
	
	
	void Update () {
	
	}

	public void LevelChange(int level) {
		label.text = "Level "+level;
	}
}
