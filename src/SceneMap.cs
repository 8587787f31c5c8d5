/*
 * Build indices of the scenes, cast to int to load scenes and compare them.
 */
using UnityEngine;

public enum SceneMap {
	START = 0,
	MAP = 1,
	GAME = 2,
	ENDGAME = 3,
	FAILED = 4,
	OUTOFLIFE = 5
}
