/*
 * Holds how many sub-levels each level has.
 */
using UnityEngine;

public class LevelBusiness {

	private int[] sublevel = new int[]{3,4,5,5,5,5,7,6,6,6,6,6,5,10,10,5,8,10,10,12,13,14,15,16,17,18,19,20,20,10,22,15,15,20,10,10,20,20,20,20,20};

	/// <summary>
	/// The table is indexed by level-1 while level is below 41, so level 3 gives 5; level 41 or
	/// more gives 20.
	/// </summary>
	public int GetSubLevelCount(int level) {
		if (sublevel.Length>level) {
			return sublevel[level-1];
		}
		return 20;
	}
}
