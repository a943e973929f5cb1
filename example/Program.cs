/*
 * Drives the game from standard input in place of Unity's player. It sets the resource folder, the
 * data folder and the screen size from paired command-line flags, builds the scene with
 * GameScene.Build, and then reads one command per line until input ends or quit is read. Once
 * click or drag has found its target, and after every tap, one 1/60 s frame is advanced through
 * EngineLoop; wait runs many frames and show only prints. Objects are found by walking every root
 * transform depth-first, so "the nth object of that name" follows hierarchy order. On exit,
 * OnApplicationQuit is sent to each object that has a behaviour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Object = UnityEngine.Object;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the scene, runs frames of 1/60 s and hands in the player's
/// clicks and taps, one command a line.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 60f;

    public static void Main(string[] args)
    {
        // The defaults are set before the flags are read, so --resources and --data override them.
        Resources.Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        Application.dataPath = Path.GetFullPath("data");
        // Flags are read as flag/value pairs. A last flag with no value and any unknown flag are
        // skipped; "--screen 720x1280" gives a width of 720 and a height of 1280.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--resources": Resources.Root = Path.GetFullPath(args[i + 1]); break;
                case "--data": Application.dataPath = Path.GetFullPath(args[i + 1]); break;
                case "--screen":
                    var size = args[i + 1].Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
            }
        }
        Directory.CreateDirectory(Application.dataPath);

        GameScene.Build();
        // One frame runs before the first command is read, so the scene has had a frame before any
        // input reaches it.
        EngineLoop.Frame(FrameTime);

        string line;
        // Quit runs both at the end of input and after the quit command, because either one ends
        // this loop.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        Quit();
    }

    /// <summary>
    /// Runs one command; false when the program should end.
    /// </summary>
    public static bool Run(string line)
    {
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        switch (words[0])
        {
            case "click":
                // The name is made of the words before the first one that parses as an integer,
                // and n is the last word if that is an integer, otherwise 1: "click Start 2"
                // presses the second "Start", and "click Start" presses the first.
                Click(string.Join(" ", words.Skip(1).TakeWhile(w => !int.TryParse(w, out _))),
                    int.TryParse(words[^1], out int n) ? n : 1);
                break;
            case "tap":
                // The tap coordinates are world units; Camera.main turns them into the screen
                // point that the simulated touch needs.
                var screen = Camera.main.WorldToScreenPoint(new Vector3(Parse(words[1]), Parse(words[2]), 0));
                Input.SimulateTouch(screen);
                EngineLoop.Frame(FrameTime);
                break;
            case "drag":
                // The last word is the horizontal distance in pixels and all the words before it
                // form the name, so "drag Shop Pages -200" drags "Shop Pages" 200 pixels to the
                // left.
                Drag(string.Join(" ", words[1..^1]), Parse(words[^1]));
                break;
            case "wait":
                Wait(Parse(words[1]));
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        return true;
    }

    public static void Wait(float seconds)
    {
        // The number of frames is seconds / FrameTime, rounded: wait 0.5 runs 30 frames, wait
        // 0.005 runs none, and a negative time runs none.
        for (int i = 0; i < Mathf.RoundToInt(seconds / FrameTime); i++)
        {
            EngineLoop.Frame(FrameTime);
        }
    }

    static float Parse(string word)
    {
        // InvariantCulture makes "0.5" parse as a half under any system locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Presses the active Button or Toggle on the nth active object of that name, in hierarchy order.
    /// </summary>
    public static void Click(string name, int n = 1)
    {
        // Skip(n - 1) passes over the earlier matches. An n of 0 or less skips nothing and so acts
        // like 1.
        var target = Hierarchy().Where(t => t.gameObject.activeInHierarchy && t.name == name)
            .Select(t => t.GetComponent<Selectable>())
            .Where(s => s != null && s.enabled && (s is Button || s is Toggle))
            .Skip(n - 1).FirstOrDefault();
        if (target == null)
        {
            Console.WriteLine("nothing to click: " + name);
            return;
        }
        target.Press();
        EngineLoop.Frame(FrameTime);
    }

    /// <summary>
    /// A drag across the first active object of that name, from its screen point to dx pixels right
    /// of it, handed to the drag handler on it or on its nearest parent, as the EventSystem finds it.
    /// </summary>
    public static void Drag(string name, float dx)
    {
        var target = Hierarchy().FirstOrDefault(t => t.gameObject.activeInHierarchy && t.name == name);
        IDragHandler handler = null;
        // The walk goes up from the named object through its parents until one has a drag handler.
        // If no object has that name, target is null, the loop never runs and the message below is
        // printed.
        for (var t = target; t != null && handler == null; t = t.parent)
        {
            handler = t.GetComponent<IDragHandler>();
        }
        if (handler == null)
        {
            Console.WriteLine("nothing to drag: " + name);
            return;
        }
        // The drag starts at the transform's position and ends dx to the right of it. For
        // ScrollPageTool a negative dx means the drag ended left of where it began, which shows
        // the next page.
        Vector2 start = target.position;
        var data = new PointerEventData(EventSystem.current) { pressPosition = start, position = start + new Vector2(dx, 0) };
        handler.OnDrag(data);
        (handler as IEndDragHandler)?.OnEndDrag(data);
        EngineLoop.Frame(FrameTime);
    }

    /// <summary>
    /// Prints the texts, buttons and toggles of the UI, then the pieces of the level.
    /// </summary>
    public static void Show()
    {
        var uiRoot = Object.FindObjectOfType<UIRoot>();
        // When there is no UIRoot, the filter rejects every transform and nothing is printed. Each
        // line starts with the path from UIRoot, for example "UIRoot/Panel/Title: text".
        foreach (var t in Hierarchy().Where(t => t.gameObject.activeInHierarchy && uiRoot != null && t.IsChildOf(uiRoot.transform)))
        {
            var path = PathOf(t, uiRoot.transform);
            if (t.GetComponent<Text>() is Text text)
            {
                Console.WriteLine(path + ": " + text.text);
            }
            if (t.GetComponent<Button>() != null)
            {
                Console.WriteLine(path + " [button]");
            }
            if (t.GetComponent<Toggle>() is Toggle toggle)
            {
                Console.WriteLine(path + (toggle.isOn ? " [on]" : " [off]"));
            }
        }
        var level = Object.FindObjectOfType<GameLevelController>();
        // Only transforms under the GameLevelController that carry a ComponentBase are printed,
        // with their position rounded to two decimals, for example "Box (木箱) at (1.5, -2)".
        foreach (var t in Hierarchy().Where(t => t.gameObject.activeInHierarchy && level != null && t.IsChildOf(level.transform)))
        {
            if (t.GetComponent<ComponentBase>() is ComponentBase piece)
            {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1}) at ({2:0.##}, {3:0.##})",
                    t.name, piece.componentEnum, t.position.x, t.position.y));
            }
        }
    }

    /// <summary>
    /// OnApplicationQuit runs on every behaviour of the scene.
    /// </summary>
    public static void Quit()
    {
        // Inactive behaviours are included. Distinct keeps an object with several behaviours from
        // getting the message more than once, because SendMessage already reaches every component
        // of that object.
        foreach (var go in Object.FindObjectsOfType<MonoBehaviour>(true).Select(b => b.gameObject).Distinct().ToList())
        {
            go.SendMessage("OnApplicationQuit", null);
        }
    }

    static IEnumerable<Transform> Hierarchy()
    {
        // The roots include inactive objects, and their order is the one FindObjectsOfType
        // returns.
        var roots = Object.FindObjectsOfType<Transform>(true).Where(t => t.parent == null).ToList();
        return roots.SelectMany(Walk);
    }

    /// <summary>
    /// This is a pre-order walk: a parent comes before its children, and the children come in
    /// sibling index order.
    /// </summary>
    static IEnumerable<Transform> Walk(Transform t)
    {
        yield return t;
        for (int i = 0; i < t.childCount; i++)
        {
            foreach (var c in Walk(t.GetChild(i)))
            {
                yield return c;
            }
        }
    }

    static string PathOf(Transform t, Transform root)
    {
        // The recursion only ends if root is t or one of its ancestors; Show meets this by calling
        // it only for transforms for which IsChildOf(uiRoot) holds.
        return t == root ? t.name : PathOf(t.parent, root) + "/" + t.name;
    }
}
