/*
 * Drives the game's components from a line-based script instead of the engine. Main reads every
 * line, strips # comments and blank lines, echoes the line and hands it to Run, which dispatches
 * on the first word. Commands that need the scene call Build first, so the scene is made once, at
 * the first frame, drop or trigger. Script names are resolved by reflection: Type finds a class,
 * Member and Call find its members with Flags, First picks the live instance from Loop.Objects,
 * and Value turns script text into typed arguments. Any exception stops the run with exit code 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the engine's part: reads a script of input (a file, or standard input), builds the scene
/// at the first frame, runs the frames and prints what the GUI drew. See README.md for the lines.
/// </summary>
public static class Program
{
    /// <summary>
    /// The assembly holding Memory, taken as the game's code; Flags opens non-public members only
    /// to types from this assembly.
    /// </summary>
    private static readonly Assembly game = typeof(Memory).Assembly;
    /// <summary>
    /// Set by Build so that Scene.Build runs at most once per run, whichever command needs the
    /// scene first.
    /// </summary>
    private static bool built;
    /// <summary>
    /// Running total of frames stepped over the whole script, printed after every frame command.
    /// </summary>
    private static int frames;

    public static int Main(string[] args)
    {
        // Reads the file named by the first argument, else all of standard input. Splitting on
        // '\n' leaves any '\r' at line ends, which the Trim below removes.
        var lines = (args.Length > 0 ? File.ReadAllText(args[0]) : Console.In.ReadToEnd()).Split('\n');
        for (var number = 1; number <= lines.Length; number++)
        {
            // Everything after the first # is dropped, so 'frame 3 # wait' runs 'frame 3'; a #
            // inside quotes is cut as well.
            var line = lines[number - 1].Split('#')[0].Trim();
            if (line.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // Methods invoked by reflection wrap their exceptions in
                // TargetInvocationException, so the inner message is reported. The first failing
                // line ends the run and later lines never execute.
                Console.Error.WriteLine("line " + number + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
                return 1;
            }
        }
        return 0;
    }

    private static void Run(string line)
    {
        var words = Words(line);
        // The line after the command word, with its spacing and quotes kept, for arguments that
        // may contain spaces.
        var rest = line.Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "screen":
                Screen.width = int.Parse(words[1]);
                Screen.height = int.Parse(words[2]);
                break;
            case "platform":
                // Enum.Parse is case-sensitive here, so the exact RuntimePlatform member name is
                // required.
                Application.platform = Enum.Parse<RuntimePlatform>(words[1]);
                break;
            case "level":
                Application.loadedLevelName = rest;
                break;
            case "set":
                // The value is all text after the member name, so 'set Memory.UserName "A B"'
                // stores A B once Unquote has removed the quotes.
                Set(words[1], Unquote(rest.Substring(words[1].Length).Trim()));
                break;
            case "show":
                Show(words[1]);
                break;
            case "call":
                Call(words[1], words.Skip(2).ToArray());
                break;
            case "key":
                Input.PressKey(words[1]);
                break;
            case "release":
                Input.ReleaseKey(words[1]);
                break;
            case "touch":
                // tapCount defaults to 1 when the fifth word is absent; the phase must be an exact
                // TouchPhase name.
                Input.AddTouch(new Touch
                {
                    position = new Vector2(Number(words[1]), Number(words[2])),
                    phase = Enum.Parse<TouchPhase>(words[3]),
                    tapCount = words.Length > 4 ? int.Parse(words[4]) : 1,
                });
                break;
            case "click":
                GUI.Click(Number(words[1]), Number(words[2]));
                break;
            case "drop":
                // drop and trigger act on scene components, so they build the scene themselves if
                // no frame has run yet.
                Build();
                ((DragDropSystem)First(typeof(DragDropSystem))).Drop(Number(words[1]), int.Parse(words[2]));
                break;
            case "trigger":
                Build();
                // The fourth word names the other object, which must carry a Collider; that
                // collider is the message argument.
                var other = Find(words[3]).GetComponent<Collider>() ?? throw new ArgumentException(words[3] + " has no collider");
                // Only stay and exit are accepted; any other word throws while the arguments are
                // evaluated, before SendMessage runs.
                Find(words[2]).SendMessage(words[1] == "stay" ? "OnTriggerStay" : words[1] == "exit" ? "OnTriggerExit" : throw new ArgumentException("stay or exit, not " + words[1]), other);
                break;
            case "frame":
                Build();
                var count = words.Length > 1 ? int.Parse(words[1]) : 1;
                for (var i = 0; i < count; i++)
                {
                    // Every frame gets the step from the third word, 0.02 when it is absent; the
                    // count comes from the second word, 1 when absent.
                    Loop.Frame(words.Length > 2 ? Number(words[2]) : 0.02f);
                }
                frames += count;
                // {1:0.##} prints at most two decimals, so 1.50 prints as 1.5. The header is
                // followed by each item GUI recorded in the last frame.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "frame {0}, {1:0.##} s: {2}", frames, Time.time, GUI.LastFrame.Count == 0 ? "nothing drawn" : "drawn"));
                foreach (var drawn in GUI.LastFrame)
                {
                    Console.WriteLine("  " + drawn);
                }
                break;
            default:
                // Unknown words throw, and Main turns the exception into exit code 1.
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    private static void Build()
    {
        // The flag is set before Scene.Build runs, so a failing build is not retried by a later
        // command.
        if (!built)
        {
            built = true;
            Scene.Build();
        }
    }

    /// <summary>Words split at spaces; a word in double quotes may hold spaces, or be empty.</summary>
    private static string[] Words(string line)
    {
        var words = new List<string>();
        // Walks the line by hand rather than using String.Split, so a quoted word keeps its spaces
        // and its quotes; 'set A.B "x y"' gives set, A.B and "x y".
        for (var i = 0; i < line.Length;)
        {
            if (line[i] == ' ')
            {
                i++;
                continue;
            }
            var quoted = line[i] == '"';
            // IndexOf returns -1 when no closing quote or space follows. A quoted word then gets
            // end = 0 (-1 + 1) and an unquoted one end = -1.
            var end = quoted ? line.IndexOf('"', i + 1) + 1 : line.IndexOf(' ', i);
            // Both 0 and -1 mean the word runs to the end of the line; any real end lies past i,
            // so it is always positive.
            end = end <= 0 ? line.Length : end;
            words.Add(line.Substring(i, end - i));
            i = end;
        }
        return words.ToArray();
    }

    /// <summary>
    /// Removes one pair of surrounding quotes only when both are present: '""' becomes empty, while
    /// a lone '"' stays as it is.
    /// </summary>
    private static string Unquote(string text) => text.Length > 1 && text[0] == '"' && text[^1] == '"' ? text[1..^1] : text;

    /// <summary>
    /// Invariant culture, so '0.5' parses the same whatever the machine's locale.
    /// </summary>
    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>A type of the game or of the stand-ins, by its name.</summary>
    private static Type Type(string name)
    {
        // Game types are searched before Loop's assembly, and only the simple name is compared, so
        // the first of two types sharing a name wins.
        return game.GetTypes().Concat(typeof(Loop).Assembly.GetTypes()).FirstOrDefault(type => type.Name == name)
            ?? throw new ArgumentException("no type " + name);
    }

    /// <summary>The game's own members whatever their visibility; the stand-ins' public ones.</summary>
    private static BindingFlags Flags(Type type)
    {
        // FlattenHierarchy lets static members declared on base classes be found through the
        // derived type.
        return BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy
            | (type.Assembly == game ? BindingFlags.NonPublic : 0);
    }

    /// <summary>The first component of that type in the scene.</summary>
    private static object First(Type type)
    {
        // Looks at every component of every object in Loop.Objects order and returns the first one
        // of the type or derived from it.
        return Loop.Objects.SelectMany(gameObject => gameObject.GetComponents<Component>()).FirstOrDefault(type.IsInstanceOfType)
            ?? throw new ArgumentException("no " + type.Name + " in the scene");
    }

    private static GameObject Find(string path)
    {
        // Splits at the first slash only. In 'LeftCar/Body' the root object named LeftCar is
        // matched, then Transform.Find resolves the rest, which may itself hold slashes.
        var names = path.Split('/', 2);
        var root = Loop.Objects.FirstOrDefault(gameObject => gameObject.transform.parent == null && gameObject.name == names[0]);
        // With no slash the root itself is returned. Loose car parts such as 'LeftCar-Hood' are
        // roots and are found by their full name.
        var found = names.Length == 1 ? root?.transform : root?.transform.Find(names[1]);
        return found?.gameObject ?? throw new ArgumentException("no object " + path);
    }

    /// <summary>A field or property named TYPE.MEMBER, with the object that holds it.</summary>
    private static (MemberInfo member, object target) Member(string name)
    {
        var parts = name.Split('.');
        var type = Type(parts[0]);
        // Expects TYPE.MEMBER; a name with no dot fails at parts[1] and ends the run.
        var member = type.GetMember(parts[1], MemberTypes.Field | MemberTypes.Property, Flags(type)).FirstOrDefault()
            ?? throw new ArgumentException("no member " + name);
        // A property counts as static by its getter. Instance members are read and written on the
        // first scene component of the type.
        var isStatic = member is FieldInfo field ? field.IsStatic : ((PropertyInfo)member).GetMethod.IsStatic;
        return (member, isStatic ? null : First(type));
    }

    private static void Set(string name, string text)
    {
        var (member, target) = Member(name);
        if (member is FieldInfo field)
        {
            field.SetValue(target, Value(text, field.FieldType));
        }
        else
        {
            var property = (PropertyInfo)member;
            property.SetValue(target, Value(text, property.PropertyType));
        }
    }

    private static void Show(string name)
    {
        // A name without a dot is an object path, printed as a tree; a name with a dot is read as
        // TYPE.MEMBER.
        if (!name.Contains('.'))
        {
            Show(Find(name), "  ");
            return;
        }
        var (member, target) = Member(name);
        var value = member is FieldInfo field ? field.GetValue(target) : ((PropertyInfo)member).GetValue(target);
        Console.WriteLine("  " + name + " = " + Text(value));
    }

    private static void Show(GameObject gameObject, string indent)
    {
        Console.WriteLine(indent + gameObject + " [" + gameObject.tag + "]");
        foreach (var component in gameObject.GetComponents<Component>())
        {
            // Continuation lines of a multi-line ToString get the same indent, so they stay under
            // their object.
            Console.WriteLine(indent + "  " + component.ToString().Replace("\n", "\n" + indent));
        }
        foreach (Transform child in gameObject.transform)
        {
            // Children are printed recursively, four spaces deeper than their parent.
            Show(child.gameObject, indent + "    ");
        }
    }

    private static string Text(object value)
    {
        // Case order matters: a string is also IEnumerable and would print as its characters
        // without the earlier string case. Collections print recursively as [a, b].
        return value switch
        {
            null => "null",
            string text => "\"" + text.Replace("\n", "\\n") + "\"",
            IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
            _ => Convert.ToString(value, CultureInfo.InvariantCulture),
        };
    }

    private static void Call(string name, string[] words)
    {
        var parts = name.Split('.');
        var type = Type(parts[0]);
        // Overloads are matched by name and argument count only; the first match wins, so two
        // overloads with equal counts can't both be reached.
        var method = type.GetMethods(Flags(type)).FirstOrDefault(item => item.Name == parts[1] && item.GetParameters().Length == words.Length)
            ?? throw new ArgumentException("no method " + name + " with " + words.Length + " arguments");
        // Each word is unquoted and then converted to its parameter's type by Value.
        var arguments = method.GetParameters().Select((parameter, i) => Value(Unquote(words[i]), parameter.ParameterType)).ToArray();
        // Instance methods run on the first scene component of the type; the result is printed
        // only for non-void methods.
        var result = method.Invoke(method.IsStatic ? null : First(type), arguments);
        if (method.ReturnType != typeof(void))
        {
            Console.WriteLine("  " + Text(result));
        }
    }

    /// <summary>
    /// TEXT read as TYPE: a number, true or false, an enum's name, a scene object's name for a
    /// GameObject or an Object, Type.Method for a delegate (a method of the first scene component of
    /// that type), or for any other class MEMBER=VALUE pairs split by commas.
    /// </summary>
    private static object Value(string text, Type type)
    {
        if (type == typeof(string))
        {
            return text;
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, text);
        }
        if (type == typeof(GameObject) || type == typeof(UnityEngine.Object))
        {
            return Find(text);
        }
        // Delegate text TYPE.METHOD is bound to the first scene component of TYPE as its target.
        if (typeof(Delegate).IsAssignableFrom(type))
        {
            var parts = text.Split('.');
            var owner = Type(parts[0]);
            var method = owner.GetMethod(parts[1], Flags(owner)) ?? throw new ArgumentException("no method " + text);
            return method.CreateDelegate(type, First(owner));
        }
        if (type.IsClass)
        {
            // The class needs a public parameterless constructor. Each NAME=VALUE pair sets a
            // public property, converted recursively, so a value can't contain a comma. Empty text
            // gives a default instance.
            var value = Activator.CreateInstance(type);
            foreach (var pair in text.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(pair => pair.Split('=', 2)))
            {
                var property = type.GetProperty(pair[0]) ?? throw new ArgumentException("no member " + type.Name + "." + pair[0]);
                property.SetValue(value, Value(pair[1], property.PropertyType));
            }
            return value;
        }
        // Everything else, such as numbers, booleans and chars, goes through Convert.ChangeType
        // with invariant culture; 'true' becomes a bool.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
