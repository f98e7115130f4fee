using UnityEngine;

/// <summary>
/// Shot limit per level; index 0 is level 1.
/// </summary>
public class Level_Max_Hits : MonoBehaviour {

	public int[] levelHits;

}
