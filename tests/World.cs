using System;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game and the stand-ins back as a fresh start finds them: an empty scene and every
/// static field at its first value.
/// </summary>
static class World
{
    /// <summary>A car: transmission 1 with its gear block at 51, exhaust layout 2 at 92.</summary>
    public const string Car = "010000000000000000000000000000000000000000000000000132521521001001001000000000000000000000002000";

    /// <summary>Body colour (0.8, 0.1, 0.1), decal 5 in all six slots, trim 2.</summary>
    public static readonly string Paint = PaintOf("080001000100");

    /// <summary>A paint string: BODY, FIRST in the lettering 1 slot, decal 5 in the other five.</summary>
    public static string PaintOf(string body, string first = "05", string trim = "2", string place = "10000001000000")
    {
        return body + first + "100010001000" + place + string.Concat(Enumerable.Repeat("05100010001000" + place, 5)) + trim;
    }

    /// <summary>
    /// The example's scene with the car in the garage, after SETUP has set what the game had
    /// saved before the level loads; its screen drawn once.
    /// </summary>
    public static void Garage(string screen = "", Action setup = null)
    {
        Reset();
        Memory.CarIndex = 0;
        Memory.VehicleID = Car;
        Memory.PaintID = Paint;
        Memory.GameScreen = screen;
        setup?.Invoke();
        Scene.Build();
        Frames(2);
    }

    public static void Frames(int count = 1, float deltaTime = 0.02f)
    {
        for (var i = 0; i < count; i++)
        {
            Loop.Frame(deltaTime);
        }
    }

    /// <summary>
    /// Clicks the button the last frame drew with that text or style (the INDEXth of them) in the
    /// next of FRAMES frames, so the last one draws the screen the click left.
    /// </summary>
    public static void Press(string text, int index = 0, int frames = 2)
    {
        var button = GUI.LastFrame.Where(drawn => drawn.kind == "Button" && (drawn.text == text || drawn.style == text)).ElementAt(index);
        GUI.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
        Frames(frames);
    }

    public static bool Shows(string text) => GUI.LastFrame.Any(drawn => drawn.text == text);

    /// <summary>ID with DIGITS written from AT on.</summary>
    public static string With(string id, int at, string digits) => id.Substring(0, at) + digits + id.Substring(at + digits.Length);

    public static void Touch(float x, float y, TouchPhase phase, int taps = 1)
    {
        Input.AddTouch(new UnityEngine.Touch { position = new Vector2(x, y), phase = phase, tapCount = taps });
    }

    public static GameObject Find(string name) => Loop.Objects.First(gameObject => gameObject.name == name);

    public static void Reset()
    {
        Loop.Clear();
        var types = typeof(Loop).Assembly.GetTypes().Concat(typeof(Memory).Assembly.GetTypes())
            .Where(type => !type.ContainsGenericParameters && !type.Name.StartsWith("<"))
            .Append(typeof(SA.Common.Pattern.Singleton<SA.IOSNative.StoreKit.PaymentManager>));
        foreach (var type in types)
        {
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(field => !field.IsLiteral && !field.IsInitOnly))
            {
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
            if (type.TypeInitializer != null)
            {
                // Reflection will not run a type initializer twice; a call from IL does.
                var rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
                var il = rerun.GetILGenerator();
                il.Emit(OpCodes.Call, type.TypeInitializer);
                il.Emit(OpCodes.Ret);
                rerun.Invoke(null, null);
            }
        }
    }
}
