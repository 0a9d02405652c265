using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WellaroGames.SaveGameFree.Examples;

/// <summary>
/// Plays the engine's part (scenes, frames) and reads the player's commands from standard input, one a line,
/// each followed by one frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// A power of two, so "wait 1" runs exactly 32 frames.
    /// </summary>
    public const float FrameLength = 1f / 32f;

    public static void Main()
    {
        Scenes.Register();
        EngineLoop.LoadScene("LoadingScene");
        EngineLoop.Frame(FrameLength);
        string line;
        // Ends at end of input or at a "quit" line; the quit message follows either way.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
            EngineLoop.Frame(FrameLength);
        }
        EngineLoop.Broadcast("OnApplicationQuit");
    }

    /// <summary>
    /// tap X Y, click Type.Method [name or number ...], touch A B, wait S, show NAME, gizmos, pause, resume.
    /// </summary>
    public static void Run(string line)
    {
        // A blank line leaves no words and hits the null case; Main still runs its frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing argument (IndexOutOfRangeException), a bad number (FormatException) or an
        // unknown name (ArgumentException) is printed and the loop goes on; other exceptions end
        // the program.
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "tap":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                    break;
                case "click":
                    Click(words);
                    break;
                case "touch":
                    EngineLoop.Touch(Need(words[1]), Need(words[2]));
                    break;
                case "wait":
                    // wait 0.1 gives 0.1 / 0.03125 = 3.2, rounded to 3 frames; wait 0.01 gives
                    // none.
                    int frames = (int)Math.Round(Number(words[1]) / FrameLength);
                    for (int i = 0; i < frames; i++)
                    {
                        EngineLoop.Frame(FrameLength);
                    }
                    break;
                case "show":
                    Show(Need(words[1]));
                    break;
                case "gizmos":
                    EngineLoop.Broadcast("OnDrawGizmos");
                    break;
                case "pause":
                case "resume":
                    EngineLoop.Broadcast("OnApplicationPause", words[0] == "pause");
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    /// <summary>
    /// Calls a public method on the scene's component of that type, as a button's On Click does; an int
    /// parameter takes the word as a number.
    /// </summary>
    static void Click(string[] words)
    {
        string[] target = words[1].Split('.');
        // Looked up by simple name among the game scripts' types; of two with that name, the first
        // found wins.
        Type type = typeof(ObjectsManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == target[0])
            ?? throw new ArgumentException("no script named " + target[0]);
        // The first object in creation order that has the component, active or not.
        Component component = EngineLoop.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no " + target[0] + " in the scene");
        MethodInfo method = type.GetMethod(target[1]) ?? throw new ArgumentException("no method " + words[1]);
        // An int parameter parses the word, a Transform takes the named object's transform, and
        // anything else gets the named GameObject; extra words are ignored.
        object[] args = method.GetParameters().Select((p, i) => p.ParameterType == typeof(int) ? int.Parse(words[i + 2], CultureInfo.InvariantCulture)
            : p.ParameterType == typeof(Transform) ? (object)Need(words[i + 2]).transform : Need(words[i + 2])).ToArray();
        // The script's own exception arrives wrapped and is only logged, so the loop keeps
        // running.
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.Log(words[1] + ": " + e.InnerException);
        }
    }

    static void Show(GameObject go)
    {
        Transform t = go.transform;
        string line = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", scale " + t.localScale + ", rotation " + t.eulerAngles;
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        bl_Hud hud = go.GetComponent<bl_Hud>();
        line += text != null ? ", text \"" + text.text + "\"" : "";
        line += image != null ? ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "";
        line += hud != null ? ", marker " + (hud.IsShown ? "shown" : "hidden") : "";
        Button button = go.GetComponent<Button>();
        Collider collider = go.GetComponent<Collider>();
        line += button != null ? ", Button " + (button.enabled ? "enabled" : "disabled") : "";
        line += collider != null && !collider.enabled ? ", collider off" : "";
        // The public bool fields of the object's own scripts from src/.
        foreach (MonoBehaviour script in t.GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == go && b.GetType().Assembly == typeof(ObjectsManager).Assembly))
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(bool)))
            {
                line += ", " + script.GetType().Name + "." + field.Name + " " + field.GetValue(script);
            }
        }
        Console.WriteLine(line);
    }

    static GameObject Need(string name)
    {
        return Scenes.Find(name) ?? throw new ArgumentException("no object named " + name);
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
