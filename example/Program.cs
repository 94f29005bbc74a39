/*
 * Runs the game from standard input, one command per line. Each line is split on spaces and
 * becomes a key press, a move of the player, a timed run, a call or printout on a named object, or
 * a published event, and each of these then runs the frames its effects need. Reading stops at end
 * of input or once Host.running is cleared, and only the first case calls Application.Quit.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// Does the engine's part: starts at the title, then runs the frames that each command on standard
// input calls for.
Scenes.Load(0);
string line;
// Host.running is tested before ReadLine, so once the game has quit no further line is consumed.
while (Host.running && (line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) {
        continue;
    }
    // Looked up for any command with a second word, but only click and show use it.
    GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
    switch (words[0]) {
        // A lone word naming a KeyCode member is a key press and wins over every case below.
        // IsDefined rejects numeric text, which TryParse also accepts, when no member has that
        // value.
        case var key when Enum.TryParse(key, out KeyCode code) && Enum.IsDefined(code) && words.Length == 1:
            Host.Press(code);
            // Press takes effect in the next frame, so the first frame sees the key down. The
            // second frame lets a scene load asked for during the first take place, since
            // SceneManager holds a load until a frame starts.
            Host.Frame();
            Host.Frame();
            break;
        case "walk" when words.Length == 2:
            if (!Scenes.Walk(words[1])) {
                Console.WriteLine("No object " + words[1] + " or no player here");
            }
            break;
        case "wait" when words.Length == 2 && float.TryParse(words[1], CultureInfo.InvariantCulture, out float seconds):
            Host.Run(seconds);
            break;
        case "click" when words.Length >= 3 && target != null:
            Click(target, words[2], words.Skip(3).ToArray());
            break;
        case "show" when words.Length == 2 && target != null:
            Show(target);
            break;
        // Reached by a click or show whose guards above failed, as when no object has the name.
        case "click" or "show" when words.Length >= 2:
            Console.WriteLine("No object " + words[1]);
            break;
        case "die" when words.Length == 1:
            Publish(new DeathEvent());
            break;
        case "dialogue" when words.Length == 2 && int.TryParse(words[1], out int id):
            Publish(new DialogueEvent(id));
            break;
        case "dialogue-end" when words.Length == 1:
            Publish(new DialogueFinishedEvent());
            break;
        default:
            Console.WriteLine("Unknown command: " + line);
            break;
    }
}
if (Host.running) {
    Application.Quit();
}

static void Publish<T>(T e) {
    EventManager.Publish(e);
    Host.Frame();
}

// Calls a public method of a component on the object, as a UI control wired to it would.
static void Click(GameObject target, string name, string[] args) {
    // The first component with a public method of that name and exactly as many parameters as
    // arguments wins. Each argument text is converted to its parameter type with the invariant
    // culture, and text that does not convert throws, which nothing here catches.
    foreach (Component c in target.GetComponents<Component>()) {
        MethodInfo method = c.GetType().GetMethod(name);
        if (method != null && method.GetParameters().Length == args.Length) {
            method.Invoke(c, method.GetParameters()
                .Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
            Host.Frame();
            return;
        }
    }
    Console.WriteLine("No method " + name + " on " + target.name);
}

// Prints whether the object is active and the public fields and properties of its components.
static void Show(GameObject target) {
    Console.WriteLine(target.name + ": active " + target.activeInHierarchy);
    foreach (Component c in target.GetComponents<Component>()) {
        // Component itself is not a subclass of Component, so gameObject, transform and tag are
        // left out, while members of Transform, Behaviour and the scripts stay. Byte arrays print
        // as their length, such as 64 bytes for the graph placeholder, and other collections print
        // in brackets.
        var members = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
            .Where(m => m.DeclaringType.IsSubclassOf(typeof(Component)))
            .Select(m => m is FieldInfo f ? (m.Name, f.GetValue(c))
                : m is PropertyInfo p ? (m.Name, p.GetValue(c)) : (null, null))
            .Where(m => m.Name != null)
            .Select(m => m.Name + " = " + (m.Item2 is byte[] bytes ? bytes.Length + " bytes"
                : m.Item2 is System.Collections.IEnumerable list && !(m.Item2 is string)
                ? "[" + string.Join(", ", list.Cast<object>()) + "]" : m.Item2));
        Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", members));
    }
}
