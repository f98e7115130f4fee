/*
 * Chooses a solution button from the saved Solution_Number 0.3 s after start. Solution 1, the
 * default, shows button 2. Any other value shows button 1, hides Child_Water and spawns a
 * Water_Only copy 0.1 s later. The setters only save the number and hide their own button.
 */
using UnityEngine;

public class Water_Solutions : MonoBehaviour {

    public GameObject Button_Sol_1, Button_Sol_2,Water_Only,Child_Water;

	void Start () {

        Invoke("Check_Solution",0.3f);

	}

    void Check_Solution()
    {

        if (PlayerPrefs.GetInt("Solution_Number", 1) == 1)
        {
            Button_Sol_2.SetActive(true);
            Button_Sol_1.SetActive(false);
		} else {
			Button_Sol_2.SetActive(false);
			Button_Sol_1.SetActive(true);
			Child_Water.SetActive(false);
			Invoke("Load_Water",0.1f);
		}
    }

	void Load_Water ()
	{
		Instantiate (Water_Only);
	}

	public void Set_Solution_1 ()
	{
		Button_Sol_1.SetActive(false);
		PlayerPrefs.SetInt("Solution_Number", 1);
		PlayerPrefs.Save ();
	}

    public void Set_Solution_2 ()
    {
		Button_Sol_2.SetActive(false);
		PlayerPrefs.SetInt("Solution_Number", 2);
		PlayerPrefs.Save ();
    }
}
