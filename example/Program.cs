// The engine's part: loads the first scene, then plays the commands typed on standard input, one a
// line, and after each prints what changed on screen. Log lines (analytics, URLs, scene loads) are
// printed by the engine stand-in as they happen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// The last printed text of each of the four report lines. Show prints a line only when it
    /// differs, and these start null, so the first call prints all four.
    /// </summary>
    static readonly string[] shown = new string[4];

    /// <summary>
    /// Uses the invariant culture, so "0.5" parses the same whatever the machine's locale is.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Frames(1);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Splits into at most two parts, so "press Pause Restart" gives the argument "Pause
            // Restart".
            string[] w = line.Split(' ', 2);
            string arg = w.Length > 1 ? w[1] : "";
            // The number of frames run before the report. A wait advances its own time and an
            // unknown command runs nothing, so both set 0.
            int frames = 2;
            switch (w[0])
            {
                case "wait":
                    Host.Seconds(F(arg));
                    frames = 0;
                    break;
                case "click":
                    if (!Host.Click(arg)) Console.WriteLine("error: no GUI button " + arg);
                    break;
                case "key":
                    if (Enum.TryParse(arg, out KeyCode key)) Host.Press(key);
                    else Console.WriteLine("error: no key " + arg);
                    break;
                case "press":
                    // Matches the dictionary key or the object name, among active buttons only.
                    // With no match, FirstOrDefault gives the default tuple, whose press is null.
                    var b = Scenes.Buttons.Where(k => k.Value.button && k.Value.button.activeInHierarchy && (k.Key == arg || k.Value.button.name == arg)).Select(k => k.Value).FirstOrDefault();
                    if (b.press == null) Console.WriteLine("error: no pressable button " + arg);
                    else
                        try { b.press(); }
                        catch (Exception e) { Debug.LogError(e); } // as the engine logs a script's exception
                    break;
                case "shoot":
                    // Drags from the screen centre, holding each of six points for a frame: dx 100
                    // passes 0, 20, … 100. Release is at the end point.
                    float x = Screen.width / 2f, y = Screen.height / 2f, dx = F(arg);
                    for (int i = 0; i <= 5; i++)
                    {
                        Host.Mouse(true, x + dx * i / 5, y);
                        Host.Frames(1);
                    }
                    Host.Mouse(false, x + dx, y);
                    frames = 10;
                    break;
                default:
                    Console.WriteLine("error: unknown command " + w[0]);
                    frames = 0;
                    break;
            }
            Host.Frames(frames);
            Show();
        }
    }

    // A button's name: its text, else the label or texture drawn on its rect.
    static string Name(Drawn b)
    {
        // The last label on the same rect wins; a texture is used only when there is no label.
        Drawn face = Host.Drawn.LastOrDefault(d => d.Kind == "label" && d.Rect.Equals(b.Rect)) ?? Host.Drawn.LastOrDefault(d => d.Kind == "texture" && d.Rect.Equals(b.Rect));
        return b.Text != "" ? b.Text : face?.Text ?? "";
    }

    static void Show()
    {
        var drawn = Host.Drawn.Where(d => d.Kind == "button").ToList();
        var names = drawn.Select(Name).ToList();
        string[] now =
        {
            "GUI labels: " + string.Join(" | ", Host.Drawn.Where(d => d.Kind == "label" && !names.Contains(d.Text)).Select(d => d.Text).Distinct()),
            "GUI buttons: " + string.Join(" | ", drawn.Select((d, i) => names[i] + (d.Enabled ? "" : " [disabled]")).Distinct()),
            "Texts: " + string.Join(" | ", Scenes.Texts.Where(t => t && t.gameObject.activeInHierarchy && t.text != "").GroupBy(t => t.transform.parent.name).Select(g => g.Key + ": " + string.Join(", ", g.Select(t => t.text)))),
            "uGUI buttons: " + string.Join(" | ", Scenes.Buttons.Values.Where(v => v.button && v.button.activeInHierarchy).Select(v => v.button.name).Distinct()),
        };
        for (int i = 0; i < now.Length; i++)
            if (now[i] != shown[i]) Console.WriteLine(shown[i] = now[i]);
    }
}
