/*
 * On click, moves this object's parent to the fixed world point (-999, -999, -999).
 */
using UnityEngine;

public class CancelLevelButton : MonoBehaviour {

	void Start () {
	
	}
	void Update () {
	
	}
	void OnClick () {
	
		transform.parent.position = new Vector3(-999,-999,-999);
	}
}
