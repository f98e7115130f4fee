using UnityEngine;
using UnityEngine.UI;

public class Blink_Text : MonoBehaviour {

    public Color Max_Col;
    public Color Min_Col;
    public Color Col_Blank;
    public bool Start_On_Start;

    private Text Im;

    private bool Activate;
    public int Dir;

    public float Speed;

    
    void Start()
    {
        // Disabled until Start_Blink so Update does nothing while idle.
        enabled = false;
        Im = GetComponent<Text>();
        Im.color = Col_Blank;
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
                Im.color = Color.Lerp(Im.color, Max_Col, Speed * Time.deltaTime);
                // Lerp only nears the target, so the direction flips within 0.05 alpha of it.
                if(Im.color.a >= Max_Col.a - 0.05f)
                {
                    Dir = 1;
                }
            }
            else
            {
                //Lerp to Min
                Im.color = Color.Lerp(Im.color, Min_Col, Speed * Time.deltaTime);
                if (Im.color.a <= Min_Col.a + 0.05f)
                {
                    Dir = 0;
                }

            }
        }
    }

    /// <summary>
    /// Always restarts from Min_Col heading toward Max_Col.
    /// </summary>
    public void Start_Blink()
    {
        Dir = 0;
        enabled = true;
        Im.color = Min_Col;
        Activate = true;
    }

    public void Stop_Blink()
    {
        // The text goes back to Col_Blank, not its previous colour.
        enabled = false;
        Activate = false;
        Im.color = Col_Blank;
    }
}
