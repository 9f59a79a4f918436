// Stand-in for the part of the Unity host that has no API: it plays frames (awake, start,
// update, invokes, coroutines, late update), unloads objects and runs OnGUI.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    internal class Routine
    {
        public MonoBehaviour owner;
        public string method;
        public IEnumerator steps;
        public float until;
        public int frame;
    }

    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
    internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
    static readonly List<Routine> routines = new List<Routine>();
    internal static string pendingScene;
    internal static string activeScene = "";
    static int frame;

    /// <summary>Plays one frame of that many unscaled seconds.</summary>
    public static void Frame(float seconds = 0.02f)
    {
        // Unlike Unity's player loop, a frame here runs no FixedUpdate and no physics. Trigger and
        // collision messages arrive only through SendMessage.
        frame++;
        if (pendingScene != null) Unload(pendingScene);
        Time.deltaTime = seconds * Time.timeScale;
        Time.time += Time.deltaTime;
        foreach (var go in objects.ToArray())
            foreach (var b in go.components.OfType<Behaviour>().ToArray())
                if (!b.awoken && go.activeInHierarchy) b.Wake();
        foreach (var m in Scripts())
            if (!m.started && m.isActiveAndEnabled)
            {
                m.started = true;
                m.Call("Start");
            }
        foreach (var m in Scripts()) if (m.started && m.isActiveAndEnabled) m.Call("Update");
        foreach (var i in invokes.ToArray())
            if (i.due <= Time.time)
            {
                invokes.Remove(i);
                i.owner.Call(i.method);
            }
        foreach (var r in routines.ToArray())
        {
            if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
            else if (r.frame < frame && Ready(r)) Step(r);
        }
        foreach (var m in Scripts()) if (m.started && m.isActiveAndEnabled) m.Call("LateUpdate");
    }

    /// <summary>Plays frames of 0.02 s for that many unscaled seconds.</summary>
    public static void Run(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds / 0.02f); i > 0; i--) Frame();
    }

    /// <summary>Unloads every object and clears PlayerPrefs, time, input and the active scene.</summary>
    public static void Reset()
    {
        Unload("");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Time.time = Time.deltaTime = 0;
        UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.axes.Clear();
    }

    /// <summary>Runs OnGUI once, pressing the GUILayout button with that text, and returns the
    /// texts drawn.</summary>
    public static List<string> Gui(string press = null)
    {
        GUILayout.drawn = new List<string>();
        GUILayout.press = press;
        foreach (var m in Scripts()) if (m.isActiveAndEnabled) m.Call("OnGUI");
        return GUILayout.drawn;
    }

    static MonoBehaviour[] Scripts() => objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();

    static void Unload(string scene)
    {
        // Unloading only marks objects and components destroyed. Unlike Unity, it calls no
        // OnDisable or OnDestroy.
        foreach (var go in objects)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
        }
        objects.Clear();
        invokes.Clear();
        routines.Clear();
        foreach (var load in loads) load.isDone = true;
        loads.Clear();
        activeScene = scene;
        pendingScene = null;
    }

    internal static MethodInfo Method(System.Type type, string name)
    {
        for (; type != null; type = type.BaseType)
        {
            var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == name);
            if (m != null) return m;
        }
        return null;
    }

    /// <summary>Runs the coroutine to its first yield at once.</summary>
    internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps, string method = null)
    {
        var r = new Routine { owner = owner, steps = steps, method = method };
        routines.Add(r);
        Step(r);
    }

    internal static void StopRoutines(MonoBehaviour owner, string method) =>
        routines.RemoveAll(r => r.owner == owner && r.method == method);

    static bool Ready(Routine r) =>
        r.steps.Current is WaitForSeconds ? Time.time >= r.until :
        !(r.steps.Current is AsyncOperation load) || load.isDone;

    static void Step(Routine r)
    {
        r.frame = frame;
        if (!r.steps.MoveNext()) routines.Remove(r);
        else if (r.steps.Current is WaitForSeconds w) r.until = Time.time + w.seconds;
    }
}
