using UnityEngine;

public class LevelDisplay : MonoBehaviour {

	private UILabel label;

	/// <summary>
	/// Shows the saved level at start and then follows every later CurrentLevel change.
	/// </summary>
	void Start () {
		label = transform.GetComponent<UILabel>();
		label.text = "Level "+MasterController.instance.CurrentLevel+"";
		// Removed at destroy, as the persistent controller outlives this label.
		MasterController.instance.OnLevelChange += this.LevelChange;
	}

	void OnDestroy () {
		MasterController.instance.OnLevelChange -= this.LevelChange;
	}
	
	
	void Update () {
	
	}

	public void LevelChange(int level) {
		label.text = "Level "+level;
	}
}
