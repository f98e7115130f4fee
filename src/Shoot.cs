using UnityEngine;

public class Shoot : MonoBehaviour {
    JoystickCS js;
    GameObject inputControl;
    bool clicked;
    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Must run after the ball is spawned so Find locates it; js is needed by Update.
    /// </summary>
    public void Setup()
    {
        js = gameObject.GetComponent<JoystickCS>();
        inputControl = GameObject.Find("ball(Clone)");
    }
    // Update is called once per frame
    void Update()
    {
        // Nothing to read before Setup has found the joystick.
        if (js == null) return;
        // Sends Click once per tap; clicked blocks repeats until the tap ends.
        if (inputControl != null && js.tapCount > 0 && clicked ==false)
        {
            inputControl.SendMessage("Click");
            clicked = true;
        } 
        // The latch resets only after the finger lifts.
        if(js.tapCount == 0) {
            clicked =false;
        }
        
    }
}
