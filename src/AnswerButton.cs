using UnityEngine;

public class AnswerButton : MonoBehaviour
{
	/// <summary>
	/// Index passed to GiveAnswer and compared with the question's real answer ID.
	/// </summary>
	public int answer;
	#region Handlers
		public event System.Action<int> OnRaiseAnswer;
		#endregion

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
		GameController.instance.GiveAnswer(answer);
	}
}
