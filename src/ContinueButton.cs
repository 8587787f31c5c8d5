/*
 * Advances after a correct answer, either to the next sublevel in the game scene or, after the
 * level's last sublevel, to the next level via the end-game screen.
 */
using UnityEngine;

public class ContinueButton : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	private void OnClick()
	{
		LevelBusiness lb = new LevelBusiness();
		// With 5 sublevels, a sublevel of 4 or more ends the level.
		if(MasterController.instance.sublevel >= lb.GetSubLevelCount(MasterController.instance.CurrentLevel) - 1)
		{
			MasterController.instance.CurrentLevel++;
			Application.LoadLevelAsync((int)SceneMap.ENDGAME);
		}
		else
		{
			MasterController.instance.sublevel++;
			Application.LoadLevelAsync((int)SceneMap.GAME);
		}
	}
}
