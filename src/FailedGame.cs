/*
 * Shows the failure screen after a wrong answer or a timeout. It shows the correct answer and its
 * description from the question MasterController kept. It offers a retry only while lives remain,
 * and quitting returns to the map.
 */
using UnityEngine;

public class FailedGame : MonoBehaviour
{
	private GameObject message;
	private GameObject answermessage;
	private GameObject description;

	private GameObject retrybutton;
	private GameObject quitbutton;

	// Use this for initialization
	void Start ()
	{
		retrybutton = transform.FindChild("Camera/Anchor/Panel/retrylevelbutton").gameObject;

		// GameController takes the life before this scene finishes loading, so a Life of 0 here
		// means the last one was just spent. The retry button is then hidden instead of wired.
		if(MasterController.instance.Life < 1)
		{
			retrybutton.SetActive(false);
		}
		else
		{
			retrybutton.GetComponent<GlobalButton>().onClick += RetryButtonClick;
		}

		message = transform.Find("Camera/Anchor/Panel/message").gameObject;
		answermessage = transform.Find("Camera/Anchor/Panel/answer").gameObject;
		description = transform.Find("Camera/Anchor/Panel/description").gameObject;
		quitbutton = transform.FindChild("Camera/Anchor/Panel/quitbutton").gameObject;

		message.GetComponentInChildren<UILabel>().text = "You failed!";
		// lastquestion is the QuestionManager that GameController stored in its Start, so this is
		// the question just failed.
		answermessage.GetComponentInChildren<UILabel>().text = "The answer was : " + MasterController.instance.lastquestion.getRealAnswer();
		description.GetComponentInChildren<UILabel>().text = MasterController.instance.lastquestion.getDescription();

		Debug.Log("The answer was : " + MasterController.instance.lastquestion.getRealAnswer());

		quitbutton.GetComponent<GlobalButton>().onClick += QuitButtonClick;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void RetryButtonClick()
	{
		// Retrying reloads the game scene without changing the sublevel, so the same step is
		// played with a newly generated question.
		Application.LoadLevelAsync((int)SceneMap.GAME);
	}
	
	private void QuitButtonClick()
	{
		Application.LoadLevelAsync((int)SceneMap.MAP);
	}
}
