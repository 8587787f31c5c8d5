/*
 * Returns to the map scene when the back button's GlobalButton click event fires.
 */
using UnityEngine;

public class OutOfLifeBusiness : MonoBehaviour {



	public GameObject backButton;

	void Start () {
		this.backButton.GetComponent<GlobalButton>().onClick += this.BackButtonClick;
	}

	void Update () {
	}

	void BackButtonClick() {
		Application.LoadLevelAsync((int)SceneMap.MAP);
	}
}
