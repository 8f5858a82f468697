using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does. Start begins with no saved values; Restart keeps them, as a
/// new start of the program on the same device, with every static of the game made anew.
/// </summary>
public static class Boot
{
    public static void Start()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
        Restart();
    }

    public static void Restart()
    {
        Player.Reset();
        ResetStatics();
        Player.RegisterScene("game", () => new GameObject("InitPanel").AddComponent<InitPanelLogic>());
        Player.RegisterScene("menu", () => new GameObject("MainMenu").AddComponent<UI_MainMenu>());
        Application.LoadLevel("menu");
        Player.Frame();
        Player.Frame();
    }

    /// <summary>
    /// A restart on a device whose region is the named culture, with what else runs in that region;
    /// the test's own culture comes back after.
    /// </summary>
    public static void RestartIn(string culture, Action inRegion = null)
    {
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try
        {
            Restart();
            if (inRegion != null) inRegion();
        }
        finally { CultureInfo.CurrentCulture = before; }
    }

    /// <summary>A click from the host: the message to the named object, then one frame.</summary>
    public static void Click(string objectName, string method, object argument = null)
    {
        GameObject target = GameObject.Find(objectName);
        Assert.True(target != null, "no object " + objectName);
        target.SendMessage(method, argument);
        Player.Frame();
    }

    static void ResetStatics()
    {
        Assembly game = typeof(InitPanelLogic).Assembly;
        foreach (Type type in game.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            Reset(type);
            if (type.IsClass) Reset(typeof(Singleton<>).MakeGenericType(type));
        }
    }

    static void Reset(Type type)
    {
        foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        // The type is initialized already, so TypeInitializer.Invoke would not run it again: call it.
        if (type.TypeInitializer == null) return;
        var init = new System.Reflection.Emit.DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
        var il = init.GetILGenerator();
        il.Emit(System.Reflection.Emit.OpCodes.Call, type.TypeInitializer);
        il.Emit(System.Reflection.Emit.OpCodes.Ret);
        ((Action)init.CreateDelegate(typeof(Action)))();
    }
}
