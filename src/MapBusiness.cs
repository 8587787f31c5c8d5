/*
 * On start, aligns the map panel to the object named "Button".
 */
using UnityEngine;

public class MapBusiness : MonoBehaviour {
	
	public GameObject MapPanel;

	void Start () {

		float offsetBeginPosition = GameObject.Find ("Button").transform.position.x;

		UIPanel panel = MapPanel.GetComponent<UIPanel>();
		// The clip centre moves right by the Button's local x while the panel moves left by its
		// world x; a local x of 300 and a world x of 3 give clip x +300 and panel x -3.
		panel.clipRange = new Vector4 (GameObject.Find("Button").transform.localPosition.x +panel.clipRange.x,panel.clipRange.y,panel.clipRange.z,panel.clipRange.w);
		MapPanel.transform.position = new Vector3(MapPanel.transform.position.x-offsetBeginPosition,MapPanel.transform.position.y,MapPanel.transform.position.z);
	}
	void Update () {

	}
}
