/*
 * Labels this object with its own name minus the first eight characters.
 */
using UnityEngine;

public class PositionLevelDisplay : MonoBehaviour {

	void Start () {
		transform.GetComponent<UILabel>().text=(transform.name.Remove(0,8));
	}
	
	void Update () {
	
	}
}
