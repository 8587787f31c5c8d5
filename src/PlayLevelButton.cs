/*
 * Starts the current level if lives remain, otherwise opens the out-of-life scene.
 */
using UnityEngine;



public class PlayLevelButton : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}
	void OnClick () {
		if (MasterController.instance.Life <1) {
			Application.LoadLevelAsync((int)SceneMap.OUTOFLIFE);
		} else {
			// Levels below 1 are raised to 1, and the sub-level counter restarts at 0 before the
			// game scene loads.
			if (MasterController.instance.CurrentLevel<1) {
				MasterController.instance.CurrentLevel = 1;
			}
			MasterController.instance.sublevel = 0;
			Application.LoadLevelAsync((int)SceneMap.GAME);
		}
	}
}
