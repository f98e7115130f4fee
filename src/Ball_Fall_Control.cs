/*
 * After the ball hits a Fall_Detector, it goes back to the last position Input_Control recorded.
 * The move happens 0.01s later with the body kinematic and its velocity cleared, and physics
 * resumes 0.1s after that.
 */
using UnityEngine;

public class Ball_Fall_Control : MonoBehaviour {



	void OnCollisionEnter(Collision C)
    {
        if (C.gameObject.tag == "Fall_Detector")
        {
            Invoke("Send_Back", 0.01f);
            GetComponent<AudioSource>().Play();

            print("Fall Detector");
        }
    }
    void Send_Back()
    {
        GetComponent<Rigidbody>().isKinematic = true;

        transform.position = GameObject.FindWithTag("Cam_UI").GetComponent<Input_Control>().Last_Position;
        GetComponent<Rigidbody>().velocity = Vector3.zero;

        Invoke("Enable_Physics", 0.1f);
    }

    void Enable_Physics()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
}
