// The start: does Unity's part for the game's scripts. It keeps the allVal object, builds each scene
// that the scripts load (the scripts as components, their public fields filled as the scene would),
// runs frames, stands in for the Sorat wheel's 2D trigger, and carries out typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using TMPro;
using Object = UnityEngine.Object;

public class Host
{
    static readonly Dictionary<int, Type[]> scenes = new Dictionary<int, Type[]>
    {
        [0] = new[] { typeof(loginID) },
        [1] = new[] { typeof(menuCombine), typeof(passwordChange) },
        [2] = new[] { typeof(wheelRotation), typeof(printSorat), typeof(info), typeof(recieveHelpSorat), typeof(buttonSprite), typeof(animDisable), typeof(frameRateOptiScript) },
        [5] = new[] { typeof(mainLogicATwoWheel1), typeof(printWheel1), typeof(wheelHitbox1) },
        [7] = new[] { typeof(mainLogicATwo2), typeof(print2), typeof(raceMain), typeof(horseSpeed), typeof(cameraHelp) },
    };
    static readonly string[] horseNames = { "Thunder", "Blaze", "Comet", "Storm", "Arrow", "Spirit", "Midnight", "Shadow", "Rocket", "Flash", "Ranger", "Duke" };
    static readonly string[] aTwoNames = { "A1", "A2", "B1", "B2", "C1", "C2", "D1", "D2", "E1", "E2", "F1", "F2" };
    const int numbers = 12;
    // Scenes 5 (Wheel) and 7 (Horse) have ten numbers and ten horses.
    static readonly int[] tenNumbers = { 5, 7 };
    // What the scripts only show on an event starts hidden.
    static readonly HashSet<string> hidden = new HashSet<string> { "exclam", "passwordChanged", "touchDisable", "anim", "ticketInfoText", "settingPanel",
        "reprintObj", "exitPrompt", "resultScreen", "highlights", "disableGlow", "glow", "cineCamera", "finalObj", "OpenDoors" };

    readonly Dictionary<Type, Component> scripts = new Dictionary<Type, Component>();
    readonly Dictionary<Type, Array> sceneArrays = new Dictionary<Type, Array>();
    // The scripts last built, by name: commands reach them after their scene has gone, as on the menu that the status check leaves.
    readonly Dictionary<string, Component> built = new Dictionary<string, Component>();
    public readonly allval allVal;
    public int scene = -1;
    int marbleOver = -1;
    int count = numbers;

    public Host()
    {
        EngineHost.DestroyScene(keepNone: true);
        SceneManager.loader = Load;
        allVal = new GameObject("allVal").AddComponent<allval>();
        Fill(allVal);
        Load("0");
    }

    public void Load(string name)
    {
        if (!int.TryParse(name, out var number) || !scenes.ContainsKey(number))
        {
            Console.WriteLine("Scene " + name + " is not part of this project.");
            return;
        }
        EngineHost.DestroyScene();
        scripts.Clear();
        sceneArrays.Clear();
        marbleOver = -1;
        count = tenNumbers.Contains(number) ? 10 : numbers;
        foreach (var type in scenes[number]) scripts[type] = new GameObject(type.Name).AddComponent(type);
        foreach (var script in scripts.Values.ToList()) Fill(script);
        foreach (var script in scripts.Values) built[script.GetType().Name] = script;
        if (Script<wheelRotation>() is wheelRotation wheel)
            for (int i = 0; i < numbers; i++) wheel.rotateHelp[i] = (360 - 30 * i) % 360;
        if (Script<menuCombine>() is menuCombine menu)
        {
            menu.horseNames = (string[])horseNames.Clone();
            menu.aTwoNames = (string[])aTwoNames.Clone();
        }
        foreach (var bet in Script<mainLogicATwo2>()?.all ?? new buttonHoldATwoWheel1[0]) bet.names = horseNames[int.Parse(bet.name)];
        foreach (var bet in Script<mainLogicATwoWheel1>()?.all ?? new buttonHoldATwoWheel1[0]) bet.names = bet.name;
        scene = number;
        Console.WriteLine("Scene " + number + " loaded.");
    }

    public T Script<T>() where T : Component => scripts.TryGetValue(typeof(T), out var script) ? (T)script : null;

    static bool IsScript(Type type) => type.Assembly == typeof(loginID).Assembly;

    /// <summary>Fills a script's empty public fields as the scene would.</summary>
    void Fill(Component script)
    {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            var type = field.FieldType;
            var value = field.GetValue(script);
            if (type == typeof(string) && value == null) field.SetValue(script, "");
            else if (value == null && typeof(Component).IsAssignableFrom(type)) field.SetValue(script, Own(script, type, field.Name));
            else if (value == null && type == typeof(GameObject)) field.SetValue(script, Hidden(new GameObject(field.Name), field.Name));
            else if (value == null && type == typeof(Sprite)) field.SetValue(script, new Sprite { name = field.Name });
            else if (type.IsArray && (value == null || ((Array)value).Length == 0)) field.SetValue(script, NewArray(type.GetElementType(), field.Name));
        }
    }

    /// <summary>The scene's own script of that type, else the type on the script's own object, else on a new object.</summary>
    Component Own(Component script, Type type, string name)
    {
        if (scripts.TryGetValue(type, out var own)) return own;
        var holder = script.gameObject.GetComponent(type) == null ? script.gameObject : Hidden(new GameObject(name), name);
        return New(holder, type, name);
    }

    /// <summary>A new component; a picture gets a sprite of its own, named after it.</summary>
    Component New(GameObject holder, Type type, string name)
    {
        var component = holder.AddComponent(type);
        if (component is UnityEngine.UI.Image image) image.sprite = new Sprite { name = name };
        if (IsScript(type)) Fill(component);
        return component;
    }

    Array NewArray(Type element, string name)
    {
        if (IsScript(element) && sceneArrays.TryGetValue(element, out var shared)) return shared;
        var array = Array.CreateInstance(element, count);
        for (int i = 0; i < count; i++)
        {
            if (typeof(Component).IsAssignableFrom(element)) array.SetValue(New(new GameObject(i.ToString()), element, name + i), i);
            else if (element == typeof(GameObject)) array.SetValue(Hidden(new GameObject(i.ToString()), name), i);
            else if (element == typeof(Sprite)) array.SetValue(new Sprite { name = name + i }, i);
            else if (element == typeof(string)) array.SetValue("", i);
        }
        if (IsScript(element)) sceneArrays[element] = array;
        return array;
    }

    static GameObject Hidden(GameObject created, string name)
    {
        created.SetActive(!hidden.Contains(name));
        return created;
    }

    /// <summary>One frame: the Sorat marble's trigger first, as physics runs before Update, then the engine's frame.</summary>
    public void Step()
    {
        if (Script<wheelRotation>() is wheelRotation wheel)
        {
            float angle = wheel.marble.transform.rotation.eulerAngles.z;
            int over = Enumerable.Range(0, numbers).OrderBy(i => Math.Abs(((angle - wheel.rotateHelp[i]) % 360 + 540) % 360 - 180)).First();
            if (over != marbleOver)
            {
                marbleOver = over;
                var collider = wheel.numPos[over].GetComponent<Collider2D>() ?? wheel.numPos[over].AddComponent<Collider2D>();
                Call(wheel, "OnTriggerEnter2D", collider);
            }
        }
        EngineHost.Frame();
        Thread.Sleep(1000 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60));
    }

    /// <summary>Runs frames until the condition holds or the seconds have passed; says whether it holds.</summary>
    public bool RunUntil(Func<bool> condition, double seconds)
    {
        var end = DateTime.Now.AddSeconds(seconds);
        while (!condition() && DateTime.Now < end) Step();
        return condition();
    }

    public void Run(TextReader input)
    {
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = input.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!Application.isQuitting && !lines.IsCompleted)
        {
            if (lines.TryTake(out var line)) Execute(line);
            Step();
        }
    }

    static void Call(object target, string method, params object[] args)
    {
        try { target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args); }
        catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
    }

    /// <summary>
    /// load N | type PATH TEXT | click SCRIPT.METHOD [PATH] | key KEY | pause | resume | wait SECONDS | show PATH | quit
    /// A PATH starts with a script's name, then fields and indexes: wheelRotation.moneyclass[5].money
    /// </summary>
    public void Execute(string line)
    {
        Console.WriteLine("> " + line);
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "load": SceneManager.LoadScene(int.Parse(words[1])); break;
                case "type": Set(words[1], words.Length > 2 ? words[2] : ""); break;
                case "click":
                    int dot = words[1].LastIndexOf('.');
                    var target = Get(words[1].Substring(0, dot));
                    var selected = words.Length > 2 ? Get(words[2]) : null;
                    var selectedObject = (selected as Component)?.gameObject ?? selected as GameObject;
                    if (words.Length > 2) EventSystem.current.SetSelectedGameObject(selectedObject);
                    var method = target.GetType().GetMethod(words[1].Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // A trigger gets the selected object's collider; a pointer handler gets a new event.
                    Call(target, method.Name, method.GetParameters().Select(p => p.ParameterType == typeof(Collider2D)
                        ? selectedObject.GetComponent<Collider2D>() ?? selectedObject.AddComponent<Collider2D>() : Activator.CreateInstance(p.ParameterType)).ToArray());
                    break;
                case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                case "pause": EngineHost.Pause(true); break;
                case "resume": EngineHost.Pause(false); break;
                case "wait": RunUntil(() => false, double.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "show": Console.WriteLine(words[1] + " = " + Show(Get(words[1]))); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("Commands: load N | type PATH TEXT | click SCRIPT.METHOD [PATH] | key KEY | pause | resume | wait SECONDS | show PATH | quit"); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("Cannot do that: " + e.Message);
        }
    }

    static readonly Regex step = new Regex(@"^(\w+)(?:\[(\d+)\])?$");

    /// <summary>Follows a path of fields and properties to its value; with a value to set, sets the last one to it.</summary>
    public object Get(string path, string text = null)
    {
        var parts = path.Split('.');
        object current = parts[0] == "allVal" ? allVal : built.TryGetValue(parts[0], out var script) ? script : throw new ArgumentException("no script " + parts[0] + " was built");
        for (int i = 1; i < parts.Length; i++)
        {
            var match = step.Match(parts[i]);
            const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var field = current.GetType().GetField(match.Groups[1].Value, members);
            var property = field == null ? current.GetType().GetProperty(match.Groups[1].Value, members) : null;
            var type = field?.FieldType ?? property?.PropertyType ?? throw new ArgumentException("no field " + parts[i]);
            if (text != null && i == parts.Length - 1 && !match.Groups[2].Success && !typeof(Component).IsAssignableFrom(type))
            {
                var value = type == typeof(DateTime) ? DateTime.Parse(text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                if (field != null) field.SetValue(current, value);
                else property.SetValue(current, value);
                return null;
            }
            current = field != null ? field.GetValue(current) : property.GetValue(current);
            if (match.Groups[2].Success) current = ((Array)current).GetValue(int.Parse(match.Groups[2].Value));
        }
        if (text != null)
        {
            if (current is TMP_InputField input) input.text = text;
            else if (current is TextMeshProUGUI label) label.text = text;
            else if (current is TMP_Dropdown dropdown) dropdown.value = int.Parse(text);
            else throw new ArgumentException(path + " takes no text");
        }
        return current;
    }

    public void Set(string path, string text) => Get(path, text);

    public static string Show(object value) => value switch
    {
        null => "(none)",
        TMP_InputField input => input.text,
        TextMeshProUGUI label => label.text,
        UnityEngine.UI.Image image => image.sprite?.name ?? "(no sprite)",
        UnityEngine.UI.Button button => button.interactable ? "interactable" : "not interactable",
        GameObject gameObject => gameObject.name + (gameObject.activeSelf ? " (active)" : " (inactive)"),
        Object unityObject => unityObject.name,
        string text => text,
        Array array => "[" + string.Join(", ", array.Cast<object>().Select(Show)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
