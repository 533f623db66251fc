/*
 * The host program: starts the game in Splash, then reads typed commands, one a line, and turns
 * them into what the engine and a player's touches would do:
 *   click METHOD   calls that public method on the active script that has it, as its button would,
 *                  unless the button wired to it is not interactable or its image is hidden
 *   wait SECONDS   runs the frames of that many seconds
 *   drive NAME     moves the chosen bus onto the active object of that name or tag, then stops it
 *   show           prints the scene, the enabled canvases and images, every text and the PlayerPrefs
 * It ends at the end of input or when the game quits.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public const float Step = 0.02f;

    /// <summary>A fresh world that has loaded and started the Splash scene.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("Splash");
        Engine.Frame(Step);
    }

    public static string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string scene = Engine.Scene;
        string said;
        switch (words.Length == 2 ? words[0] : line.Trim())
        {
            case "click": said = Click(words[1]); break;
            case "wait": Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), Step); said = ""; break;
            case "drive": said = Drive(words[1]) ? "" : "nothing active is named or tagged " + words[1] + "\n"; break;
            case "show": said = Show(); break;
            case "": said = ""; break;
            default: said = "commands: click METHOD, wait SECONDS, drive NAME, show\n"; break;
        }
        return Engine.Scene != scene ? said + "[scene] " + Engine.Scene + "\n" : said;
    }

    public static string Click(string method)
    {
        MonoBehaviour script = Engine.ActiveObjects.Where(o => o.transform.parent == null)
            .SelectMany(o => o.transform.GetComponentsInChildren<MonoBehaviour>())
            .FirstOrDefault(b => b.enabled && b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null);
        if (script == null)
        {
            return "no active script has " + method + "\n";
        }
        Scenes.OnClick button = Engine.ActiveObjects.Select(o => o.GetComponent<Scenes.OnClick>())
            .FirstOrDefault(c => c != null && c.target == script && c.method == method);
        if (button != null && button.GetComponent<Button>()?.interactable == false)
        {
            return button.name + " is not interactable: " + method + " is not called\n";
        }
        if (button != null && button.GetComponent<Graphic>()?.enabled == false)
        {
            return button.name + " is hidden: " + method + " is not called\n";
        }
        Engine.Send(script, method);
        return "";
    }

    /// <summary>Moves the chosen bus for a frame onto the target, then stops it there for a frame.</summary>
    public static bool Drive(string name)
    {
        GameObject target = GameObject.Find(name) ?? GameObject.FindGameObjectWithTag(name);
        GameObject camera = GameObject.Find("MainCamera");
        if (target == null || camera == null)
        {
            return false;
        }
        GameObject bus = camera.GetComponent<CarCamera>().UserBus[PlayerPrefs.GetInt("UserBus")];
        RCC_CarControllerV3 car = bus.GetComponent<RCC_CarControllerV3>();
        bus.transform.position = target.transform.position;
        car.speed = 30;
        Engine.Frame(Step);
        car.speed = 0;
        Engine.Frame(Step);
        return true;
    }

    public static string Show()
    {
        var screen = new StringBuilder("scene " + Engine.Scene + "\n");
        foreach (Canvas canvas in Engine.ActiveObjects.Select(o => o.GetComponent<Canvas>()).Where(c => c != null && c.enabled))
        {
            var images = canvas.GetComponentsInChildren<Graphic>()
                .Where(g => g.enabled && !(g is Text) && g.transform.parent.GetComponentInParentCanvas() == canvas)
                .Select(g => g is RawImage r ? g.name + "[" + r.texture + "]" : g.name + "[" + ((Image)g).fillAmount.ToString("0.00") + "]");
            screen.AppendLine("canvas " + canvas.name + ": " + string.Join(" ", images));
        }
        var texts = Engine.ActiveObjects.Select(o => o.GetComponent<Text>()).Where(t => t != null);
        screen.AppendLine("texts " + string.Join(" | ", texts.Select(t => t.name + ": " + t.text)));
        screen.AppendLine("prefs " + string.Join(" ", Engine.Prefs.Select(p => p.Key + "=" + p.Value)));
        return screen.ToString();
    }

    static Canvas GetComponentInParentCanvas(this Transform t)
    {
        return t.GetComponent<Canvas>() ?? t.parent?.GetComponentInParentCanvas();
    }
}

public static class Program
{
    public static void Main()
    {
        Game.Boot();
        Console.WriteLine("Bus game: type click METHOD, wait SECONDS, drive NAME or show");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Game.Execute(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
