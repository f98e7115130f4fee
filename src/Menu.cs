/*
 * Base class for the immediate-mode menus. On every GUI pass it measures the screen and sets the
 * grid, button sizes and font sizes, so subclasses call base.OnGUI before drawing. The button
 * helpers draw a textured button and act on the pass that reports the click. Start must run first,
 * because it fetches the Utility instance and the textures the helpers use.
 */
using UnityEngine;

/**
 * Base of the OnGUI menus: a 10 x 10 grid over the screen, shared sizes, outlined text and buttons.
 **/ 
public class Menu : MonoBehaviour {

    public float buttonWidth;
    public float buttonHeight;
    public float buttonSpacing;
    public float relWidth;
    public float relHeight;
    // Share of Screen.width used as font size.
    public float fontSize = 0.035f;
    public GUISkin gS;
    public Utility util;
    public Texture2D logo;
    public Texture2D button;

    private const string developerPage = "https://play.google.com/store/apps/developer?id=RenleRio";

    virtual public void Start() {
        // Utility.instance has to be set already, by a Utility whose Awake ran; RetryButton and
        // MainMenuButton call through util.
        util = Utility.instance;
        logo = Resources.Load("Logo", typeof(Texture2D)) as Texture2D;
        button = Resources.Load("Button", typeof(Texture2D)) as Texture2D;
    }

    /**
     * Sizes are measured every GUI pass, so they follow resolution changes.
     **/ 
    virtual public void OnGUI() {
        relWidth = Screen.width/10f;
        relHeight = Screen.height/10f;
        // On a 1280 x 720 screen: relWidth 128 and relHeight 72, buttons 256 x 72, buttonSpacing
        // 86.4.
        buttonWidth = relWidth*2;
        buttonHeight = relHeight;
        buttonSpacing = buttonHeight*1.2f;
        // gS is the skin in use, so font sizes and text colours set through it apply to every
        // later GUI call until they are changed again.
        gS = GUI.skin;
        // The cast truncates: 0.035 x 1280 = 44.8 gives a font size of 44.
        gS.label.fontSize = (int)(fontSize*Screen.width);
        gS.button.fontSize = (int)(fontSize*Screen.width);
    }

    /**
     * Black text one pixel off in each direction; a label drawn on top then reads outlined.
     **/ 
    public void DrawOutline(Rect r, string text) {
        Color c = gS.label.normal.textColor;
        gS.label.normal.textColor = Color.black;
        // Rect is a struct passed by value, so these shifts (left, right, up, down) leave the
        // caller's rect unchanged, and the colour is restored after them.
        r.x -= 1;
        GUI.Label(r, text);
        r.x += 2;
        GUI.Label(r, text);
        r.x -= 1;
        r.y -= 1;
        GUI.Label(r, text);
        r.y += 2;
        GUI.Label(r, text);
        gS.label.normal.textColor = c;
    }

    public void OutlinedText(Rect r, string text) {
        DrawOutline(r, text);
        Color c = gS.label.normal.textColor;
        gS.label.normal.textColor = Color.white;
        GUI.Label(r, text);
        gS.label.normal.textColor = c;
    }

    public void MoreGamesButton(Rect r) {
        if(TexturedButton(r, "More Games")) {
            Application.OpenURL(developerPage);
        }
    }

    public void RetryButton(Rect r) {
        if(TexturedButton(r, "Retry")) {
            util.LoadLevel(Application.loadedLevel);
        }
    }

    public void MainMenuButton(Rect r) {
        if(TexturedButton(r, "Main Menu")) {
            util.LoadLevelString("MainMenu");
        }
    }

    public void PlayButton(Rect r) {
        if(TexturedButton(r, "Play")) {
            // Destroy only takes effect at the end of the frame; the level-selection menu added to
            // the same object takes over drawing from then on.
            Destroy(this);
            gameObject.AddComponent<MenuLevelSelection>();
        }
    }

    public void QuitButton(Rect r) {
        if(TexturedButton(r, "Quit")) {
            Application.Quit();
        }
    }

    /**
     * Hidden together with the cross-promotion.
     **/ 
    public void DrawFreeGame(Rect r) {
        // The && stops TexturedButton from running while the promotion is hidden, so nothing is
        // drawn. CrossPromoOldGUI.instance must have been set by its Awake.
        if(!CrossPromoOldGUI.instance.hide && TexturedButton(r, "Free Game")) {
            Application.OpenURL(developerPage);
        }
    }

    protected bool TexturedButton(Rect r, string text) {
        // Draw order: texture, outline, then the skin's button on top with its own label.
        GUI.DrawTexture(r, button);
        DrawOutline(r, text);
        return GUI.Button(r, text);
    }
}
