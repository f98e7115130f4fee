/*
 * Fades a UI Text back and forth between Min_Col and Max_Col until stopped, and shows Col_Blank
 * while idle. The component disables itself in Start, so Update runs only after Start_Blink
 * enables it. Dir picks the fade target and flips once the alpha is within 0.05 of it. The margin
 * is needed because a Lerp by Speed*deltaTime only keeps approaching its target.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blink_Text : MonoBehaviour {

    public Color Max_Col;
    public Color Min_Col;
    public Color Col_Blank;
    public bool Start_On_Start;

    private Text Txt;

    private bool Activate;
    public int Dir;

    public float Speed;

    
    void Start()
    {
        enabled = false;
        Txt = GetComponent<Text>();
        Txt.color = Col_Blank;
        if (Start_On_Start)
        {
            Start_Blink();
        }
    }

    //Blink text between 2 colors
    void Update()
    {
        if (Activate)
        {
            if(Dir == 0)
            {
                //Lerp to Max
                Txt.color = Color.Lerp(Txt.color, Max_Col, Speed * Time.deltaTime);
                if(Txt.color.a >= Max_Col.a - 0.05f)
                {
                    Dir = 1;
                }
            }
            else
            {
                //Lerp to Min
                Txt.color = Color.Lerp(Txt.color, Min_Col, Speed * Time.deltaTime);
                if (Txt.color.a <= Min_Col.a + 0.05f)
                {
                    Dir = 0;
                }

            }
        }
    }

    public void Start_Blink()
    {
        // Starting from Min_Col with Dir 0 makes every blink begin with a fade up.
        Dir = 0;
        enabled = true;
        Txt.color = Min_Col;
        Activate = true;
    }

    public void Stop_Blink()
    {
        enabled = false;
        Activate = false;
        Txt.color = Col_Blank;
    }
}
