// Stand-in for the Unity engine: the immediate-mode GUI, recording what each pass draws for the host.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        public static bool enabled = true;
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        static void Draw(string kind, Rect r, string text)
        {
            Host.Drawn.Add(new Drawn { Kind = kind, Rect = r, Text = text, Enabled = enabled });
        }

        // True when this frame's click lies inside; the first button hit uses the click.
        public static bool Button(Rect r, string text)
        {
            Draw("button", r, text);
            if (!enabled || Host.click == null || !r.Contains(Host.click.Value)) return false;
            Host.click = null;
            return true;
        }

        public static bool Button(Rect r, Texture image) { return Button(r, image ? image.name : ""); }

        public static void Label(Rect r, string text) { Draw("label", r, text); }

        public static void DrawTexture(Rect r, Texture image)
        {
            if (!image) Debug.LogWarning("GUI.DrawTexture: texture is null");
            Draw("texture", r, image ? image.name : "");
        }
    }
}
