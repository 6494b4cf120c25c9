// The example host: plays the engine's part for the game's scripts. It builds "Scenes/Garage" and
// every scene that the game loads, reads one command a line from standard input, runs a frame after
// each, and turns the commands into what buttons, touches and physics do in the game.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    public const float FrameSeconds = 1f / 30f;
    private int sceneLoads;

    public Host()
    {
        Scenes scenes = new Scenes();
        PlayerLoop.SceneBuilder = sceneName =>
        {
            sceneLoads++;
            scenes.Build(sceneName);
        };
        PlayerLoop.LoadScene("Scenes/Garage");
        Frame(FrameSeconds);
    }

    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Command(line);
        }
    }

    /// <summary>
    /// Carries out one command and runs a frame; a command that can't be carried out is reported.
    /// </summary>
    public void Command(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string arg = words.Length > 1 ? words[1].Trim() : null;
        try
        {
            switch (words[0])
            {
                case "frames":
                    string[] counts = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < int.Parse(counts[0]); i++)
                    {
                        Frame(counts.Length > 1 ? Number(counts[1]) : FrameSeconds);
                    }
                    return;
                case "stay":
                    Player().SendMessage("OnTriggerStay", Find(arg).GetComponent<Collider>());
                    break;
                case "leave":
                    Player().SendMessage("OnTriggerExit", Find(arg).GetComponent<Collider>());
                    break;
                case "touch":
                    Player().SendMessage("OnCollisionStay", new Collision(Find(arg)));
                    break;
                case "speed":
                    Player().GetComponent<Rigidbody>().velocity = new Vector3(Number(arg), 0f, 0f);
                    break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(arg);
                    Input.SetKey(key, true);
                    PlayerLoop.Frame(FrameSeconds);
                    Input.SetKey(key, false);
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(Number(arg), 0f, 0f);
                    break;
                case "color":
                    float[] rgb = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();
                    UnityEngine.Object.FindObjectOfType<CarSelect>().color = new Color(rgb[0], rgb[1], rgb[2]);
                    break;
                case "network":
                    Application.internetReachability = arg == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
                    break;
                case "show":
                    Frame(FrameSeconds);
                    Show();
                    return;
                default:
                    Call(words[0], arg);
                    break;
            }
        }
        catch (Exception exception)
        {
            Console.WriteLine("host: can't do \"" + line.Trim() + "\": " + exception.Message);
        }
        Frame(FrameSeconds);
    }

    /// <summary>
    /// Runs a frame; a scene loaded at its end gets its first frame too, as the player sees it.
    /// </summary>
    private void Frame(float seconds)
    {
        int loadsBefore = sceneLoads;
        PlayerLoop.Frame(seconds);
        if (sceneLoads != loadsBefore)
        {
            PlayerLoop.Frame(FrameSeconds);
        }
    }

    /// <summary>
    /// Calls a public method of the scene's component, as a wired button does.
    /// </summary>
    private static void Call(string target, string arg)
    {
        string[] names = target.Split('.');
        MonoBehaviour component = PlayerLoop.SceneObjects.OrderBy(gameObject => !gameObject.activeInHierarchy)
            .SelectMany(gameObject => gameObject.GetComponents<MonoBehaviour>())
            .First(behaviour => behaviour.GetType().Name == names[0]);
        MethodInfo method = component.GetType().GetMethods()
            .First(candidate => candidate.Name == names[1] && candidate.GetParameters().Length == (arg == null ? 0 : 1));
        object[] args = arg == null ? new object[0] : new[] { Argument(arg, method.GetParameters()[0].ParameterType) };
        try
        {
            method.Invoke(component, args);
        }
        catch (TargetInvocationException exception)
        {
            Debug.LogException(exception.InnerException);
        }
    }

    private static object Argument(string arg, Type type)
    {
        if (type == typeof(int))
        {
            return int.Parse(arg, CultureInfo.InvariantCulture);
        }
        if (type == typeof(float))
        {
            return Number(arg);
        }
        if (type == typeof(GameObject))
        {
            return Find(arg);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            return Find(arg).GetComponent(type);
        }
        return arg;
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The scene's object of that name, an active one first; "X" also finds an instance "X(Clone)".
    /// </summary>
    private static GameObject Find(string name)
    {
        return PlayerLoop.SceneObjects.OrderBy(gameObject => !gameObject.activeInHierarchy)
            .First(gameObject => gameObject.name == name || gameObject.name == name + "(Clone)");
    }

    /// <summary>
    /// The player's car: the active car with LevelControl.
    /// </summary>
    private static GameObject Player()
    {
        return UnityEngine.Object.FindObjectOfType<LevelControl>().gameObject;
    }

    private static void Show()
    {
        Console.WriteLine("scene " + PlayerLoop.SceneName);
        foreach (GameObject gameObject in PlayerLoop.SceneObjects.Where(gameObject => gameObject.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            Console.WriteLine("  " + gameObject.name + (text == null ? string.Empty : ": " + text.text));
        }
    }
}
