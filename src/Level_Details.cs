using UnityEngine;

/// <summary>
/// Credits paid for a level: Full_Credits on the first clear, Half_Credits on a repeat.
/// </summary>
public class Level_Details : MonoBehaviour {

	public int Full_Credits , Half_Credits;

}
