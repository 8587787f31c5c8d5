/*
 * Places this button at the map marker of the current level and, when clicked, moves a
 * confirmation window to a fixed position.
 */
using UnityEngine;

public class ButtonLevel : MonoBehaviour {
	public GameObject confirmationWindow;
	Vector3 position_on_map;
	void Awake (){
		// Markers are found by name, so level 4 reads "position4"; only their x and y are kept,
		// with z forced to -20.
		position_on_map=GameObject.Find ("position"+MasterController.instance.CurrentLevel).transform.localPosition;
	
		transform.localPosition =new Vector3(position_on_map.x,position_on_map.y,-20);
	}
	
	
	void Update() {
		
	}	
	void OnClick() {
		confirmationWindow.transform.localPosition = new Vector3(-50,-37,-50);	
	}
}
