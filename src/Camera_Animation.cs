/*
 * Moves the main camera from its intro placement into the play view that follows the ball. Awake
 * finds the Cam_Target pose and hides the instruction canvas, and Start finds the Ball_Follow
 * parent and hides the arrow. Start_Animation reparents the camera; on level 1 it snaps to the
 * target, and on other levels it eases there for half a second. Disable_Animations then locks the
 * pose, shows the in-game UI and, 1.5 seconds later, turns on Blocking_Prevention.
 */
using UnityEngine;

public class Camera_Animation : MonoBehaviour {

    bool Start_Anim;
    Transform Target;
    public Transform Cam_Parent_Play;
    public GameObject Arrow;
    public Blocking_Prevention BPr;
    public GameObject Canvas_Instruction;
    public GameObject PowerBar;
    float Speed_Rotation = 14.5f, Speed_Movement = 14.5f;
    float FOV_Max = 60, FOV_Min = 48;



    void Awake()
    {
        if (Canvas_Instruction)
        {
            Canvas_Instruction.SetActive(false);
        }

        Target = GameObject.FindWithTag("Cam_Target").transform;
        
    }


    void Start()
    {
        Arrow.SetActive(false);
        // This replaces any value set for Cam_Parent_Play in the inspector.
        Cam_Parent_Play = GameObject.FindWithTag("Ball_Follow").transform;
        Camera.main.transform.localPosition = Vector3.zero;
        Camera.main.transform.localEulerAngles = Vector3.zero;
    }

    public void Start_Path()
    {
        Camera.main.fieldOfView = FOV_Max;
    }



    void Update()
    {
        if (Start_Anim)
        {
            Vector3 Euler_Angles = Camera.main.transform.localEulerAngles;
            // LerpAngle takes the short way around, so angles near 0 and 360 do not swing the long
            // way.
            Euler_Angles.x = Mathf.LerpAngle(Euler_Angles.x, Target.localEulerAngles.x, Speed_Rotation * Time.deltaTime);
            Euler_Angles.y = Mathf.LerpAngle(Euler_Angles.y, Target.localEulerAngles.y, Speed_Rotation * Time.deltaTime);
            Euler_Angles.z = Mathf.LerpAngle(Euler_Angles.z, Target.localEulerAngles.z, Speed_Rotation * Time.deltaTime);

            Camera.main.transform.localEulerAngles = Euler_Angles;

            Camera.main.transform.localPosition = Vector3.Lerp(Camera.main.transform.localPosition, Target.localPosition, Speed_Movement * Time.deltaTime);

            // Field of view drops toward 48 at 8 degrees per second, so going from 60 would take
            // 1.5s. The 0.5s timer in Start_Animation cuts this off, and Disable_Animations snaps
            // it to 48.
            Camera.main.fieldOfView = Mathf.MoveTowards(Camera.main.fieldOfView, FOV_Min, 8 * Time.deltaTime);
        }
    }


    public void Start_Animation()
    {

        Camera.main.transform.SetParent(Cam_Parent_Play);



        if(PlayerPrefs.GetInt("Selected_Level",1) == 1)
        {
            //Directly Show Camera Normal View
            Camera.main.transform.localEulerAngles = Target.localEulerAngles;
            Camera.main.transform.localPosition = Target.localPosition;
            Camera.main.fieldOfView = FOV_Min;
            Disable_Animations();
        }
        else
        {
            //Camera will first rotate to normal view, and then start the animation
            Start_Anim = true;
            Invoke("Disable_Animations", 0.5f);
        }

    }

    void Disable_Animations()
    {
        Arrow.SetActive(true);

        GetComponent<UI_Manager>().Panel_In_Game_UI.SetActive(true);
        GetComponent<UI_Manager>().Panel_Gizmos.SetActive(true);

        //In case if the animation didnt stop because of any reason, directly lock it to the position
        Camera.main.transform.localPosition = Target.localPosition;
        Camera.main.transform.localEulerAngles = Target.localEulerAngles;
        Camera.main.fieldOfView = FOV_Min;

        if (Canvas_Instruction)
        {
            Canvas_Instruction.SetActive(true);

            //Glow the First Slider :P
            if (PlayerPrefs.GetInt("Instructions_Shown", 0) == 0)
            {
                // The power bar appears only while Instructions_Shown is still 0.
                PowerBar.SetActive(true);
            }
        }

        Start_Anim = false;
        // Disabling the component stops Update, so the camera stays on the locked pose.
        enabled = false;


        Invoke("Enable_Blockage_Prevention", 1.5f);
    }

    void Enable_Blockage_Prevention()
    {
        BPr.IsActive = true;
    }
}
