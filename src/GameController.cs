/*
 * Runs one question of a sublevel. On start it generates the question, stores it on
 * MasterController for the failure screen, fills the labels and starts a countdown that ticks once
 * per second. Answer buttons reach GiveAnswer through the static instance. A right answer shows
 * the OK window, while a wrong answer or the countdown reaching zero loads the failed scene and
 * takes a life. The questionOver flag makes the first outcome final.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it refers to the most recently started controller.
	/// </summary>
	public static GameController instance;

	public GameObject button1;
	public GameObject button2;
	public GameObject button3;
	public GameObject sublevel;
	public GameObject question;
	public GameObject timeleft;
	public GameObject categorylabel;

	public GameObject OKwindowobject;
	private bool questionOver = false;

	LevelBusiness lb = new LevelBusiness();

	/// <summary>
	/// The first tick comes one second after Start, so the 15th tick, at about 15 seconds, brings
	/// this to 0 and loses the question.
	/// </summary>
	private int timeleftbeforelose = 15;

	private QuestionManager myquestion = new QuestionManager();

	// Use this for initialization
	void Start ()
	{
		instance = this;

		MasterController.instance.lastquestion = myquestion;

		myquestion.generateQuestion();

		sublevel.GetComponent<UILabel>().text = MasterController.instance.sublevel + "/" + lb.GetSubLevelCount(MasterController.instance.CurrentLevel);

		question.GetComponentInChildren<UILabel>().text = myquestion.getQuestion();
		button1.GetComponentInChildren<UILabel>().text = myquestion.getAnswer1();
		button2.GetComponentInChildren<UILabel>().text = myquestion.getAnswer2();
		button3.GetComponentInChildren<UILabel>().text = myquestion.getAnswer3();
		timeleft.GetComponentInChildren<UILabel>().text = string.Empty + timeleftbeforelose;
		categorylabel.GetComponentInChildren<UILabel>().text = myquestion.getCategory();

		InvokeRepeating ("CallCountdown", 1.0f, 1.0f);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void CallCountdown()
	{
		// The repeating invoke is not cancelled here, so this check stops ticks once an outcome is
		// reached.
		if(questionOver == true)
			return;
		
		timeleftbeforelose--;
		timeleft.GetComponentInChildren<UILabel>().text = string.Empty + timeleftbeforelose;
		if(timeleftbeforelose < 1)
		{
			Debug.Log("LOST");
			questionOver = true;
			Application.LoadLevelAsync((int)SceneMap.FAILED);
			MasterController.instance.Life--;
		}
	}

	public void GiveAnswer(int answer)
	{
		if(questionOver == true)
			return;

		int rightanswerid = myquestion.getRealAnswerID();

		if(rightanswerid == answer)
		{
			questionOver = true;
			// Moving the OK window to the panel's origin at z -50 brings it into view. Setting
			// questionOver first blocks a timeout while it is shown.
			OKwindowobject.transform.localPosition = new Vector3(0f,0f,-50f);
		}
		else
		{
			// As after a timeout, no further answer or countdown until the failed screen loads.
			questionOver = true;
			Application.LoadLevelAsync((int)SceneMap.FAILED);
			// decrease lives
			MasterController.instance.Life--;
		}
	}
}
