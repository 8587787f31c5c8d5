/*
 * Runs the start scene. It wires the friends and play buttons, then loads the question pool either
 * by download or from PlayerPrefs, showing an updating panel, a failure panel or the buttons
 * accordingly. DownloadQuestions runs as a coroutine and, on success, replaces the stored
 * questions. In every path the buttons stay hidden until QuestionManager.questions has been
 * filled.
 */
using UnityEngine;
using System.Collections;

public class StartManager : MonoBehaviour {

	private GameObject friendButton;
	private GameObject playButton;
	private GameObject updatePanel;
	private GameObject updaterFailed;
	public bool isConnectedToInternet = false;


	void Start () {
		friendButton = transform.Find("Camera/Anchor/Panel/FriendsButton").gameObject;
		playButton = transform.FindChild("Camera/Anchor/Panel/PlayButton").gameObject;
		updatePanel = transform.FindChild("Camera/Anchor/Panel/Updater").gameObject;
		updaterFailed = transform.FindChild("Camera/Anchor/Panel/UpdaterFailed").gameObject;
		friendButton.GetComponent<GlobalButton>().onClick += this.OnButtonFriendsClick;
		playButton.GetComponent<GlobalButton>().onClick += this.OnButtonPlayClick;
		// check if device is connected to internet
		NetworkReachability situation = Application.internetReachability;
		// Any reachability value not listed leaves the flag false; carrier data and local network
		// both count as connected.
		switch (situation) {
		case NetworkReachability.NotReachable:
			isConnectedToInternet = false;
			break;
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			isConnectedToInternet = true;
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
			isConnectedToInternet = true;
			break;
		}

		// Downloads until a fetch succeeds, then not again this app session, because UpdatedData
		// lives on the persistent controller.
		if (isConnectedToInternet && !MasterController.instance.UpdatedData) {
			// The buttons stay hidden while downloading, and DownloadQuestions shows them after a
			// success or a stored fallback.
			StartCoroutine("DownloadQuestions");		
			updatePanel.SetActive(true);
			friendButton.SetActive(false);
			playButton.SetActive(false);
			updaterFailed.SetActive(false);
		} else {
			// When offline or already updated this session, the stored questions are used if any
			// exist; otherwise the failure panel shows.
			if (PlayerPrefs.HasKey("questions")) {
				// Records in the stored string are separated by a backslash followed by 1.
				QuestionManager.questions = PlayerPrefs.GetString("questions").Split(new string[]{"\\1"},System.StringSplitOptions.None);
				updatePanel.SetActive(false);
				friendButton.SetActive(true);
				playButton.SetActive(true);
				updaterFailed.SetActive(false);
			} else {
				updaterFailed.SetActive(true);
				updatePanel.SetActive(false);
				friendButton.SetActive(false);
				playButton.SetActive(false);
			}
		}
	

	}
	
	
	void Update () {
	
	}
	IEnumerator DownloadQuestions () {
		WWW www = new WWW ("http://questions.example/guess/get.php?1");
		// Suspends until the request finishes, whether or not it succeeded.
		yield return www;
		string data = www.text;
		// A failed fetch keeps the stored questions, as offline.
		if (www.error != null) {
			updatePanel.SetActive(false);
			if (!PlayerPrefs.HasKey("questions")) {
				updaterFailed.SetActive(true);
				yield break;
			}
			data = PlayerPrefs.GetString("questions");
		}
		string[] questionSeperator = new string[]{"\\1"};
		QuestionManager.questions = data.Split(questionSeperator,System.StringSplitOptions.None);
		updatePanel.SetActive(false);
		friendButton.SetActive(true);
		playButton.SetActive(true);
		// Also rewrites the stored string after a fallback, which leaves it unchanged.
		PlayerPrefs.SetString("questions",data);
		// Set only after a fetch that succeeded, so a failed one or leaving the scene mid-download lets
		// the next start retry.
		MasterController.instance.UpdatedData = www.error == null;
	} 
	void OnButtonFriendsClick () {
	}
	void OnButtonPlayClick () {
		Application.LoadLevelAsync((int)SceneMap.MAP);
	}
}
