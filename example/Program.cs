// Does Unity's part for the game's screens. Reads commands from standard input, one a line (the
// README lists them): it builds screens, sets the game's state, runs frames, and hands touches,
// keys, clicks and GUI events to the scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

// Reads standard input until it ends and splits each line into words. Commands.Run turns each line
// into one step: building a screen, changing RamboState, setting input, running frames, raising a
// GUI event or method call, or printing the world. Screens, Engine and RamboState are static, so
// every command acts on whatever screen the last screen command built. A failing command prints
// one error line, and the loop goes on with the next line.
string line;
while ((line = Console.ReadLine()) != null)
{
    // A word in double quotes may hold spaces: click "Button 7".
    string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
    // A blank line gives no words, and a line whose first word starts with # is a comment. Both
    // are skipped here because Run reads words[0] without checking the length.
    if (words.Length == 0 || words[0].StartsWith("#"))
        continue;
    try
    {
        Commands.Run(words);
    }
    catch (Exception e)
    {
        // Run indexes words without length checks, so a missing argument arrives as
        // IndexOutOfRangeException and gets the generic text. Any other exception prints its own
        // message. This includes exceptions thrown inside scripts, because Dispatch and
        // MonoBehaviour.Send invoke with DoNotWrapExceptions.
        Console.WriteLine("error: " + (e is IndexOutOfRangeException ? "an argument is missing or out of range" : e.Message));
    }
}

public static class Commands
{
    public static void Run(string[] words)
    {
        switch (words[0])
        {
            case "screen": Screens.Build(words[1]); break;
            case "set": Set(words[1], words.Skip(2).ToArray()); break;
            // The touch stays down, with touchCount 1, for every later frame until the next screen
            // command clears it. It also moves the mouse position to the same point.
            case "touch": Engine.SetTouch(Number(words[1]), Number(words[2])); break;
            // Enum.Parse here is case-sensitive, so the name must be written as Escape. The key
            // counts as down only in the first frame of the next frames command, because Frame
            // clears keysDown at its end.
            case "key": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
            case "frames":
                // For example, frames 3 0.02 runs three frames of 0.02 s each. A count of zero or
                // less runs none, and words[2] is parsed only inside the loop, so frames 0 needs
                // no step length.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Engine.Frame(Number(words[2]));
                break;
            case "click":
                // The button defaults to Left and its name is matched case-insensitively. A
                // position needs both coordinates: giving words[3] alone throws
                // IndexOutOfRangeException.
                Click(words[1], words.Length > 2 ? Enum.Parse<dfMouseButtons>(words[2], true) : dfMouseButtons.Left,
                    words.Length > 3 ? new Vector2(Number(words[3]), Number(words[4])) : new Vector2());
                break;
            case "call":
                // The call is made on every game script that has the method. The command fails
                // only when none of them has it.
                if (!Dispatch(words[1]))
                    throw new ArgumentException("no script of this screen has a public " + words[1] + "()");
                break;
            case "show": Show(); break;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static float Number(string text)
    {
        // The invariant culture makes 0.5 parse the same way on any machine, whatever its locale's
        // decimal separator.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Set(string field, string[] values)
    {
        // GetField with no flags finds only public fields, and RamboState declares only static
        // ones, so GetValue and SetValue take null as the instance.
        FieldInfo info = typeof(RamboState).GetField(field);
        if (info == null)
            throw new ArgumentException("RamboState has no field " + field);
        if (field == "lockmapvip")
            throw new ArgumentException("lockmapvip is set by a paid purchase only");
        // For int arrays, the first value is an index and the second a value. For example, set
        // state_level1 4 2 writes 2 into slot 4 of the shared array itself, and an index outside 0
        // to 49 throws. Other fields convert the first value to their type, as in set hp_rambo 0.5
        // or set check_start_inapp True.
        if (info.FieldType == typeof(int[]))
            ((int[])info.GetValue(null))[int.Parse(values[0])] = int.Parse(values[1]);
        else
            info.SetValue(null, Convert.ChangeType(values[0], info.FieldType, CultureInfo.InvariantCulture));
    }

    // Presses, then clicks the control, as Daikon Forge raises both to the screen's scripts.
    public static void Click(string control, dfMouseButtons button, Vector2 position)
    {
        // Find skips inactive and destroyed objects. GetComponent<dfControl> also matches
        // subclasses such as dfButton, which lets buttons, labels and panels all be clicked.
        GameObject target = GameObject.Find(control);
        dfControl gui = target ? target.GetComponent<dfControl>() : null;
        if (!gui)
            throw new ArgumentException("no active GUI control " + control);
        // Each event gets its own args, so a script that calls Use on the OnMouseDown args leaves
        // the OnClick args unused.
        Dispatch("OnMouseDown", gui, new dfMouseEventArgs(button, position));
        Dispatch("OnClick", gui, new dfMouseEventArgs(button, position));
    }

    // Calls the method on every active game script that has it, as an event binding does.
    public static bool Dispatch(string method, params object[] args)
    {
        bool found = false;
        foreach (MonoBehaviour script in GameScripts())
        {
            // Only public methods are found, and they must match by name and by the runtime types
            // of the arguments. With no arguments, the empty type array selects a parameterless
            // overload.
            MethodInfo info = script.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray());
            if (info == null)
                continue;
            found = true;
            // A script that throws stops the loop. Scripts later in the list then get no call, and
            // the exception reaches the main loop unwrapped.
            info.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        return found;
    }

    // The game's own scripts on the screen's active objects, not the engine's or the GUI's.
    static MonoBehaviour[] GameScripts()
    {
        // A script counts as the game's only if its type compiles into the assembly that holds
        // RamboState. FindObjectsOfType already leaves out inactive objects.
        return Object.FindObjectsOfType<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(RamboState).Assembly).ToArray();
    }

    static void Show()
    {
        // Each line lists one live object's transform, followed by a "; Type state" part for every
        // component on it.
        foreach (Transform transform in Object.FindObjectsOfType<Transform>())
            Console.WriteLine(transform.name + " at " + transform.position + " turned " + transform.rotation
                + string.Concat(transform.gameObject.GetComponents<Component>().Select(Describe)));
        foreach (FieldInfo field in typeof(RamboState).GetFields())
            Console.WriteLine("RamboState." + field.Name + " " + Value(field.GetValue(null)));
        // Distinct lists each script type once, even when several objects carry it.
        foreach (System.Type type in GameScripts().Select(s => s.GetType()).Distinct())
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                Console.WriteLine(type.Name + "." + field.Name + " " + Value(field.GetValue(null)));
        // A level name is set only by Application.LoadLevel, and each screen build resets it to
        // null. That null prints as empty text.
        Console.WriteLine("Last level loaded: " + Application.loadedLevelName);
    }

    static string Describe(Component component)
    {
        // Only the first matching case gives text. A component of any other type adds nothing here
        // except its type name.
        string state = component switch
        {
            dfLabel label => " text \"" + label.Text + "\"",
            dfButton button => " sprite " + button.BackgroundSprite,
            dfCoverflow coverflow => " selected " + coverflow.selectedIndex,
            Clothers hero => " texture " + hero.mt_rambo.GetTexture(0)?.name,
            BoxCollider collider => " enabled " + collider.enabled,
            TextMesh mesh => " text \"" + mesh.text + "\"",
            Rigidbody body => " velocity " + body.velocity,
            _ => "",
        };
        // Every GUI control also reports visibility and position, on top of its own case above; a
        // dfButton, for example, gets its sprite and then "visible at (x, y, z)".
        dfControl control = component as dfControl;
        if (control != null)
            state += (control.IsVisible ? " visible" : " hidden") + " at " + control.RelativePosition;
        return "; " + component.GetType().Name + state;
    }

    // Arrays show their non-zero slots only.
    static string Value(object value)
    {
        // For example, a 50-slot array holding 2 in slot 4 and 1 in slot 9 prints [4=2 9=1], and
        // an all-zero array prints []. Any other value goes through string concatenation, so null
        // prints as empty text.
        int[] slots = value as int[];
        if (slots == null)
            return "" + value;
        return "[" + string.Join(" ", Enumerable.Range(0, slots.Length).Where(i => slots[i] != 0).Select(i => i + "=" + slots[i])) + "]";
    }
}
