/*
 * Tints a map marker by comparing the level number in its name with the player's current level.
 */
using UnityEngine;

public class LevelMapDisplay : MonoBehaviour {

	private int level;
	void Start () {
		Debug.Log(transform.name.Remove(0,8));
		// Drops the first eight characters of the name, and an unparsable rest leaves level 0;
		// with current level 3, marker 5 gets the second colour and marker 2 the first.
		int.TryParse(transform.name.Remove(0,8), out level);
		Debug.Log(level+"");
		Color clevel = new Color32(255,139,139,255);
		if (MasterController.instance.CurrentLevel <= level) {
			clevel = new Color32(168,255,167,255);
		}
		GetComponent<UISprite>().color= clevel;

	}
	
	void Update () {
	
	}
}
