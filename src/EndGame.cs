/*
 * Shows the level-complete screen and saves the next level in PlayerPrefs. Its button opens the
 * map.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
	private GameObject congratmessage;
	private GameObject nextbutton;

	// Use this for initialization
	void Start ()
	{
		congratmessage = transform.Find("Camera/Anchor/Panel/congratmessage").gameObject;
		nextbutton = transform.FindChild("Camera/Anchor/Panel/nextlevelbutton").gameObject;
		// CurrentLevel is raised before this scene loads, so subtracting one gives the finished
		// level: a CurrentLevel of 3 shows level 2.
		int last = MasterController.instance.CurrentLevel - 1;
		congratmessage.GetComponentInChildren<UILabel>().text = "Congratulation, you completed level " + last;
		nextbutton.GetComponentInChildren<GlobalButton>().onClick += NextButtonClick;

		// last+1 equals CurrentLevel, so the saved value is the level to play next.
		PlayerPrefs.SetInt("CurrentLevel", last+1);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	private void NextButtonClick()
	{
		Application.LoadLevelAsync((int)SceneMap.MAP);
	}
}
