// The start: does Unity's part for the game's scripts. It builds scene 0 in code, runs frames,
// turns typed commands into button clicks and prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Prints each label visible after the first frame as "path: text", then runs one command per
    /// input line until ReadLine returns null at the end of input.
    /// </summary>
    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        foreach (var label in Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<UILabel>() != null))
            Console.WriteLine(Path(label) + ": " + label.GetComponent<UILabel>().text);
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(Command(line));
    }

    /// <summary>Registers and loads scene 0, and runs the first frame.</summary>
    public static void Start()
    {
        // Registered before loading because LoadScene empties Engine.objects and then calls the
        // builder; calling Start again throws the old scene away and builds a fresh one.
        SceneManager.scenes[0] = BuildScene;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one typed command, "&lt;object path&gt; &lt;method&gt;" or "wait &lt;seconds&gt;", then one frame,
    /// and returns the lines that tell what changed on screen.
    /// </summary>
    public static string Command(string line)
    {
        // Taken before the action, so the changes reported cover both the called method and the
        // frame after it.
        var before = Snapshot();
        var output = new StringBuilder();
        // Splitting at the last space lets the path hold spaces: "UI Root/Student2/button
        // showStudent_Information" gives that path and the method "showStudent_Information".
        int space = line.LastIndexOf(' ');
        string target = space < 0 ? line : line.Substring(0, space), method = line.Substring(space + 1);
        if (target == "wait" && double.TryParse(method, out double seconds))
        {
            // Frames of the default 0.1 seconds run until the clock reaches the end, so "wait 1"
            // lets due Invokes fire; "wait 0" runs none here, only the frame below.
            for (double end = Engine.time + seconds; Engine.time < end;) Engine.Frame();
        }
        else
        {
            var obj = Find(target);
            // Picks the first script, in the order components were added, with a public
            // parameterless instance method of that name; on UI Root that order is
            // showInformation_stu, showInfo, Nextday.
            var click = obj?.GetComponents<MonoBehaviour>().Select(c => (script: c, call: c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes)))
                .FirstOrDefault(c => c.call != null);
            // Refused commands return before any frame, leaving state and clock unchanged.
            if (obj == null) return "no object " + target + "\n";
            if (!obj.activeInHierarchy) return target + " is not active\n";
            if (click?.call == null) return target + " has no method " + method + "\n";
            try
            {
                // An exception thrown by the game's method arrives wrapped; its inner message is
                // reported, and the frame and comparison still run.
                click.Value.call.Invoke(click.Value.script, null);
            }
            catch (TargetInvocationException e)
            {
                output.AppendLine(method + " failed: " + e.InnerException.Message);
            }
        }
        Engine.Frame();
        var after = Snapshot();
        foreach (var path in before.Keys.Where(path => !after.ContainsKey(path))) output.AppendLine("destroyed " + path);
        foreach (var (path, now) in after)
        {
            before.TryGetValue(path, out var was);
            // A new path counts as not shown before; shown follows activeSelf, so a child hidden
            // only through its parent reports nothing here.
            if (now.shown != (was?.shown ?? false)) output.AppendLine((now.shown ? "shown " : "hidden ") + path);
            // Text is printed when it changed or the object just became visible, so opening a
            // panel lists all its labels; invisible objects have a null label and print nothing.
            if (now.label != null && (now.label != was?.label || was?.visible != true)) output.AppendLine(path + ": " + now.label);
            if (now.fill != null && now.fill != was?.fill) output.AppendLine(path + " fillAmount " + now.fill);
        }
        return output.ToString();
    }

    record State(bool shown, bool visible, string label, float? fill);

    /// <summary>Each object by path: shown (active itself), and what it draws when active in the hierarchy.</summary>
    static Dictionary<string, State> Snapshot()
    {
        // Keys are paths, so of two objects with the same path only the later one is kept.
        var screen = new Dictionary<string, State>();
        foreach (var o in Engine.objects)
        {
            bool visible = o.activeInHierarchy;
            screen[Path(o)] = new State(o.activeSelf, visible, visible ? o.GetComponent<UILabel>()?.text : null,
                visible ? o.GetComponent<UISprite>()?.fillAmount : null);
        }
        return screen;
    }

    /// <summary>
    /// Root-first names joined by "/", the same form Find reads.
    /// </summary>
    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

    /// <summary>
    /// Inactive objects are found too, which lets Command tell an inactive object from a missing
    /// one; any missing step gives null.
    /// </summary>
    static GameObject Find(string path)
    {
        var names = path.Split('/');
        var found = Engine.objects.FirstOrDefault(o => o.transform.parent == null && o.name == names[0])?.transform;
        foreach (var name in names.Skip(1)) found = found?.Find(name);
        return found?.gameObject;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.SetActive(active);
        return obj;
    }

    static GameObject Label(string name, GameObject parent)
    {
        var obj = Make(name, parent);
        obj.AddComponent<UILabel>();
        return obj;
    }

    /// <summary>Scene 0: the objects that the scripts look up, by the names they use.</summary>
    static void BuildScene()
    {
        // Objects are made in this order, which is the order Engine.Frame runs their scripts in.
        var root = Make("UI Root");
        root.AddComponent<showInformation_stu>();
        root.AddComponent<showInfo>();
        root.AddComponent<Nextday>();
        Make("UI_Begin", root);
        Make("CannotNext", root, false);
        Label("gameover_text", Make("UI_GameOver", root, false));
        var card = Make("stu_Information", root, false);
        Label("name", card);
        Label("sex", card);
        var grade = Make("Grade", card);
        foreach (var subject in new[] { "Chinese", "Math", "English", "Charm", "Creativity", "Art" })
        {
            // Only the three school subjects get a num label on their teach button.
            var button = Make("teach", Label(subject, grade));
            button.AddComponent<teach>();
            if (subject is "Chinese" or "Math" or "English") Label("num", button);
        }
        foreach (var name in new[] { "weekTime", "EnergyNum", "Average", "showInformation", "showInformation (1)" }) Label(name, root);
        for (int i = 1; i <= 6; i++) Label("avg (" + i + ")", root);
        Make("EnergyFill", root).AddComponent<UISprite>();
        for (int i = 1; i <= 6; i++)
        {
            var student = Make("Student" + i, root);
            student.AddComponent<Student>();
            Label("text_Name", student);
            Make("button", student).AddComponent<ClickStudent>();
        }
        var teacher = Make("Teacher", root);
        teacher.AddComponent<Teacher>();
        var teacherInfo = Make("TeacherInfo", teacher, false);
        foreach (var subject in new[] { "Chinese", "Math", "English" }) Label(subject, teacherInfo);
        Make("Helpinfo", Make("Help", root), false);
        var rankInfo = Make("RankInfo", Label("Rank", root), false);
        for (int i = 1; i <= 5; i++) Label("class" + i + "num", rankInfo);
        Make("AdInfo", Make("PlayAD", root), false);
        // After UI Root, so that gameData reads the students' averages of this frame.
        var camera = Make("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<gameData>();
        Make("Audio Source").AddComponent<AudioSource>();
    }
}
