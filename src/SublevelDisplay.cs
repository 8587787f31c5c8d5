/*
 * Shows the sub-level count of the current level once at start, as given by LevelBusiness.
 */
using UnityEngine;

public class SublevelDisplay : MonoBehaviour {

	private UILabel label;
	private LevelBusiness lb = new LevelBusiness();
	
	void Start () {
		label = transform.GetComponent<UILabel>(); 
		label.text = ""+lb.GetSubLevelCount(MasterController.instance.CurrentLevel)+"";
	}
	
	
	void Update () {
		
	}
	
	public void LevelChange(int level) {
		label.text = "Level "+level;
	}
}
