/*
 * Pulses the object's scale between one and Max_Scale. Change_Target swaps the target and
 * reschedules itself every Interval seconds, while Update eases the scale toward the current
 * target.
 */
using UnityEngine;

public class Button_Blink : MonoBehaviour {

    public float Max_Scale, Interval, Speed;

    private Vector3 Target_Scale;

   

	void Start () {
        Invoke("Change_Target", Interval);
        Target_Scale = Vector3.one * Max_Scale;
	}
	
    void Change_Target()
    {
        if (Target_Scale == Vector3.one)
        {
            Target_Scale = Vector3.one * Max_Scale;
        }
        else
        {
            Target_Scale = Vector3.one;
        }
        Invoke("Change_Target", Interval);
    }


	void Update () {

        transform.localScale = Vector3.Lerp(transform.localScale, Target_Scale, Speed * Time.deltaTime);
	
	}
}
