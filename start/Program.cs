/*
 * Drives the game's scenes from a console. It makes sure the SQLite file exists, loads the login
 * scene through Scenes.Build, and then reads one command per line. Each command becomes what a
 * touch or key press would do, and every change is followed by a 0.02-second engine frame.
 * Commands reach scene objects by reflection over a "Class.field..." path that FieldValue walks,
 * and Target and Call build on that walk. Warnings and errors the game logs are echoed after each
 * command, and logShown remembers how far the log has been read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part and no more. It makes PP_db.db from the shipped SQL in a data
/// folder, loads "loginScene", runs the frames, and takes typed commands for what a touch would do.
/// </summary>
public static class Program
{
    /// <summary>
    /// Index into Debug.logs of the first entry PrintLog has not looked at yet; it only grows, so
    /// each entry is echoed at most once.
    /// </summary>
    static int logShown;

    /// <summary>
    /// Returns 0 both when input ends and when the game asks to quit. The loop checks
    /// Application.quitRequested before reading, so a quit command ends the session without waiting
    /// for another line.
    /// </summary>
    public static int Main(string[] args)
    {
        // The folder argument, or the default "data", is resolved once against the current
        // directory before it is stored as Application.dataPath.
        var dataDir = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
        Open(dataDir);
        Console.WriteLine("Scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " loaded; type help for the commands.");
        PrintLog();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Blank lines and lines starting with # are skipped, so a command file piped to
            // standard input can carry remarks.
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
            Console.WriteLine(Run(line));
            PrintLog();
        }
        Console.WriteLine(Application.quitRequested ? "The game quit." : "Bye.");
        return 0;
    }

    /// <summary>Points the engine at the data folder, makes the database if needed and loads the first scene.</summary>
    public static void Open(string dataDir)
    {
        // The engine is reset first, so a second Open starts from an empty engine. The database is
        // made before the scene loads because the scene's screens read it when they are enabled.
        Engine.Reset();
        if (!File.Exists(Path.Combine(dataDir, "PP_db.db"))) Scenes.MakeDatabase(dataDir, SqlFile());
        Application.dataPath = dataDir;
        // The builder must be set before Load, which calls it to make the named scene's objects.
        // One 0.02-second frame then runs so the scene has been through a frame before the first
        // command.
        UnityEngine.SceneManagement.SceneManager.sceneBuilder = Scenes.Build;
        UnityEngine.SceneManagement.SceneManager.Load("loginScene");
        Engine.Frame(0.02f);
    }

    public static string SqlFile()
    {
        // Walks from the program's folder up through each parent to the root and takes the first
        // Assets/PP_db.sql it finds, so the program can run from a folder below the project.
        for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
        {
            var f = Path.Combine(d.FullName, "Assets", "PP_db.sql");
            if (File.Exists(f)) return f;
        }
        throw new FileNotFoundException("Assets/PP_db.sql not found above " + AppDomain.CurrentDomain.BaseDirectory);
    }

    const string Help = @"Commands (Class is a component of the scene, field one of its serialized fields):
  call Class.method [arg]     call a handler, as a button bound in the scene would (Class.field.method: the field's component)
  type Class.field text       type text into the field's InputField
  pick Class.field N|text     pick a dropdown item (by index or text)
  tick Class.field on|off     set the field's Toggle
  press Class.field           press the field's Button (it becomes the selected object)
  open Class / close Class    show or hide the component's object
  wait SECONDS / frames N     let game time pass
  key KEYCODE                 press a key for one frame (e.g. Escape, Return)
  show [all]                  print the active objects with their texts (all: hidden ones too)
  get Class.field             print a field's value (Class.field.child, .N, .Property or .Component reach further;
                              an engine static too, e.g. Screen.orientation)
  log                         print the whole log
  scene / quit";

    /// <summary>Runs one typed command and tells what it did.</summary>
    public static string Run(string line)
    {
        // The line splits into at most three parts: the command, its first argument, and
        // everything after that unsplit. So "type Class.field two words" types "two words".
        var parts = line.Trim().Split(new[] { ' ' }, 3);
        string cmd = parts[0].ToLowerInvariant(), a = parts.Length > 1 ? parts[1] : "", rest = parts.Length > 2 ? parts[2] : "";
        // Any exception except running out of memory becomes a one-line reply instead of ending
        // the session. Exceptions thrown inside invoked methods arrive wrapped in
        // TargetInvocationException and are unwrapped for their message.
        try
        {
            switch (cmd)
            {
                case "help": return Help;
                case "scene": return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
                case "quit": Application.Quit(); return "";
                case "wait": Engine.Run(float.Parse(a, System.Globalization.CultureInfo.InvariantCulture)); return "time " + Time.time.ToString("F2");
                // Each frame advances game time by 0.02 seconds, so "frames 50" moves time on by
                // one second.
                case "frames": for (int i = 0; i < int.Parse(a); i++) Engine.Frame(0.02f); return "time " + Time.time.ToString("F2");
                // The key name is parsed ignoring case, and the key is held for exactly one frame.
                case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a, true)); Engine.Frame(0.02f); return "";
                case "log": return string.Join(Environment.NewLine, Debug.logs.Select(l => l.Key + ": " + l.Value));
                case "show": return Show(a == "all");
                case "open": case "close": Component(a).gameObject.SetActive(cmd == "open"); Engine.Frame(0.02f); return "";
                // Objects and components print as Describe shows them and arrays only as their
                // length. Anything else goes through string concatenation, so null prints as an
                // empty line.
                case "get": { var v = FieldValue(a); return v is GameObject g ? Describe(g) : v is Component c ? Describe(c.gameObject) : v is Array arr ? arr.Length + " items" : "" + v; }
                case "call": return Call(a, rest.Length > 0 ? rest : null);
                case "type": Target(a).GetComponent<InputField>().text = rest; Engine.Frame(0.02f); return "";
                case "tick": Target(a).GetComponent<UnityEngine.UI.Toggle>().isOn = rest == "on" || rest == "true" || rest == "1"; Engine.Frame(0.02f); return "";
                // The button becomes the current selection before its onClick runs, so during the
                // handler the pressed button is already selected.
                case "press": UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(Target(a)); Target(a).GetComponent<Button>().onClick.Invoke(); Engine.Frame(0.02f); return "";
                case "pick":
                    {
                        var d = Target(a).GetComponent<Dropdown>();
                        // A number is taken as an index; other text is looked up by exact option
                        // text, giving -1 when absent. The bound uses at least 1, so index 0 is
                        // accepted on an empty dropdown and reported with no text.
                        int i = int.TryParse(rest, out var n) ? n : d.options.FindIndex(o => o.text == rest);
                        if (i < 0 || i >= Math.Max(1, d.options.Count)) return "no such item; the items are: " + string.Join(" | ", d.options.Select((o, k) => k + " " + o.text));
                        d.value = i; Engine.Frame(0.02f); return "picked " + i + " " + (i < d.options.Count ? d.options[i].text : "");
                    }
                default: return "Unknown command '" + cmd + "'; type help.";
            }
        }
        catch (Exception e) when (!(e is OutOfMemoryException))
        {
            return "Cannot do that: " + (e is TargetInvocationException t ? t.InnerException.Message : e.Message);
        }
    }

    static MonoBehaviour Component(string className)
    {
        // Searches every MonoBehaviour on every object Engine.Objects returns, matching the short
        // or full type name, and takes the first match. If a class has two instances, whichever
        // comes first wins.
        var c = Engine.Objects().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().Name == className || m.GetType().FullName == className);
        if (c == null) throw new ArgumentException("no component " + className + " in this scene");
        return c;
    }

    static object FieldValue(string path)
    {
        var dot = path.IndexOf('.');
        if (dot < 0) throw new ArgumentException("write Class.field");
        // If the first segment names a static class in the engine assembly, such as Screen, the
        // path reads that class's static members. Any other name, including a non-static engine
        // type, is looked up as a scene component.
        var st = typeof(Engine).Assembly.GetType("UnityEngine." + path.Substring(0, dot));
        if (st != null && !(st.IsAbstract && st.IsSealed)) st = null;
        object v = st != null ? null : Component(path.Substring(0, dot));
        // Segments are tried in a fixed order. First comes a pending static member, then a number
        // used as an array or list index, then a field of any visibility. Only when no field
        // matches does an object or component try a child by index, a child by name, a property,
        // and a component by type name. So a field hides a child or property of the same name.
        foreach (var name in path.Substring(dot + 1).Split('.'))
        {
            if (st != null) { v = (object)st.GetProperty(name)?.GetValue(null) ?? st.GetField(name)?.GetValue(null); st = null; continue; }
            if (int.TryParse(name, out var i) && v is Array arr) { v = arr.GetValue(i); continue; }
            if (int.TryParse(name, out var j) && v is System.Collections.IList list) { v = list[j]; continue; }
            var f = v.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            var t = (v as GameObject)?.transform ?? (v as Component)?.transform;
            if (f == null && t != null && int.TryParse(name, out var n)) { v = t.GetChild(n).gameObject; continue; }
            if (f == null && t != null && t.Cast<Transform>().Any(c => c.name == name)) { v = t.Cast<Transform>().First(c => c.name == name).gameObject; continue; }
            if (f == null && v.GetType().GetProperty(name) is PropertyInfo p) { v = p.GetValue(v); continue; }
            if (f == null && t != null && t.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == name) is Component k) { v = k; continue; }
            // A null value partway along the path throws as soon as its type is read, and Run
            // reports that message.
            if (f == null) throw new ArgumentException("no field or child " + name + " on " + v.GetType().Name);
            v = f.GetValue(f.IsStatic ? null : v);
        }
        return v;
    }

    static GameObject Target(string path)
    {
        var v = FieldValue(path);
        // A component resolves to the object it sits on, so type, tick, pick and press accept
        // either a GameObject field or a component field.
        return v as GameObject ?? (v as Component)?.gameObject ?? throw new ArgumentException(path + " is not an object");
    }

    static string Call(string path, string arg)
    {
        // The method name is the last segment. With more than one dot, the owner is whatever
        // FieldValue reaches, as in "Class.field.method", and it must be a MonoBehaviour or the
        // cast fails.
        var dot = path.LastIndexOf('.');
        var owner = path.IndexOf('.') < dot ? (MonoBehaviour)FieldValue(path.Substring(0, dot)) : Component(path.Substring(0, dot));
        var name = path.Substring(dot + 1);
        // Overloads are told apart only by having zero or one parameter, and the first such method
        // reflection returns is used. Non-public handlers are reached too.
        var m = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
        if (m == null) return "no method " + name + (arg == null ? "()" : "(arg)") + " on " + owner.GetType().Name;
        object[] args = null;
        if (arg != null)
        {
            var pt = m.GetParameters()[0].ParameterType;
            // A GameObject or component parameter takes its argument as a path, like the other
            // commands do. Any other type is converted from the text with the invariant culture,
            // for example "2.5" to a float 2.5.
            args = new[] { pt == typeof(GameObject) ? Target(arg) : typeof(Component).IsAssignableFrom(pt) ? Target(arg).GetComponent(pt) : Convert.ChangeType(arg, pt, System.Globalization.CultureInfo.InvariantCulture) };
        }
        try
        {
            // A handler that returns an IEnumerator is started as a coroutine on its owner. An
            // exception inside the handler goes to the game log instead of the reply, so it
            // surfaces through PrintLog like any game error.
            var r = m.Invoke(owner, args);
            if (r is System.Collections.IEnumerator e) owner.StartCoroutine(e);
        }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        Engine.Frame(0.02f);
        return "";
    }

    static string Describe(GameObject g)
    {
        var s = g.name + (g.activeInHierarchy ? "" : " (hidden)");
        // Builds one line such as: name "label" [typed] <item> of 3 (on), using only the first
        // component of each kind. An inactive object gets " (hidden)" after its name.
        var t = g.GetComponents<Text>().FirstOrDefault(); if (t != null && t.text.Length > 0) s += " \"" + t.text + "\"";
        var i = g.GetComponents<InputField>().FirstOrDefault(); if (i != null) s += " [" + i.text + "]";
        var d = g.GetComponents<Dropdown>().FirstOrDefault(); if (d != null) s += " <" + (d.value < d.options.Count ? d.options[d.value].text : "") + "> of " + d.options.Count;
        var o = g.GetComponents<UnityEngine.UI.Toggle>().FirstOrDefault(); if (o != null) s += o.isOn ? " (on)" : " (off)";
        return s;
    }

    /// <summary>The screen: each active scene object and, under it, the children that show a text, a field, a list or a toggle (hidden ones marked).</summary>
    public static string Show(bool all)
    {
        var sb = new System.Text.StringBuilder();
        // Only objects without a parent start a tree; everything below them is reached through
        // Walk.
        foreach (var root in Engine.Objects().Where(g => g.transform.parent == null && (all || g.activeInHierarchy)))
        {
            sb.AppendLine(Describe(root));
            Walk(root.transform, "  ", all, sb);
        }
        return sb.ToString().TrimEnd();
    }

    static void Walk(Transform t, string indent, bool all, System.Text.StringBuilder sb)
    {
        foreach (Transform c in t)
        {
            var d = Describe(c.gameObject);
            // A child is printed only if Describe added something beyond its name and hidden
            // marker, or, with all, if it has children of its own. The walk descends either way,
            // so deeper content keeps its indentation under an unprinted parent.
            if (d != c.gameObject.name && d != c.gameObject.name + " (hidden)" || all && c.childCount > 0) sb.AppendLine(indent + d);
            Walk(c, indent + "  ", all, sb);
        }
    }

    static void PrintLog()
    {
        for (; logShown < Debug.logs.Count; logShown++)
        {
            var l = Debug.logs[logShown];
            // Only warnings, errors and exceptions are echoed, and only their first line, which
            // drops stack traces. The log command prints every entry in full.
            if (l.Key == LogType.Error || l.Key == LogType.Exception || l.Key == LogType.Warning) Console.WriteLine("  [" + l.Key + "] " + l.Value.Split('\n')[0]);
        }
    }
}
