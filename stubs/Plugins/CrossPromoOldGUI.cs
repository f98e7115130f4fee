// Stand-in for the cross-promotion plug-in (OnGUI version): one label advertising the developer's other games.
using UnityEngine;

public class CrossPromoOldGUI : MonoBehaviour
{
    public static CrossPromoOldGUI instance;
    public bool hide;

    void Awake()
    {
        instance = this;
    }

    void OnGUI()
    {
        if (!hide)
            GUI.Label(new Rect(Screen.width * 0.25f, 10, Screen.width * 0.5f, Screen.height * 0.08f), "Cross promotion: more games from this developer");
    }
}
