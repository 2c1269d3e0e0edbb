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
