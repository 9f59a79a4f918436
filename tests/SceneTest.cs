using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene on a fresh host, as a scene file would join the scripts, and can
/// read what the scripts log.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly List<string> logs = new List<string>();

    protected SceneTest()
    {
        Host.Reset();
        Application.logMessageReceived += Logged;
    }

    public void Dispose() => Application.logMessageReceived -= Logged;

    void Logged(string condition, string stackTrace, LogType type) => logs.Add(type + ": " + condition);

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>A trigger body with that tag, for the host to hand to OnTrigger messages.</summary>
    protected static Collider Body(string tag) => Obj(tag, tag).AddComponent<BoxCollider>();

    /// <summary>Sends the trigger message with a body of the wrong tag, then of the right one:
    /// the object shows only after the right one.</summary>
    protected static void AssertShowsOnlyFor(GameObject receiver, string message, string wrongTag, string rightTag, GameObject shown)
    {
        receiver.SendMessage(message, Body(wrongTag));
        Assert.False(shown.activeSelf);
        receiver.SendMessage(message, Body(rightTag));
        Assert.True(shown.activeSelf);
    }

    /// <summary>The level's "Canvas" with UIHandler, its dialogs, score text and a sound, beside
    /// the "winsound" and "failsound" sources.</summary>
    protected static UIHandler Canvas()
    {
        var canvas = Obj("Canvas");
        canvas.AddComponent<AudioSource>();
        var ui = canvas.AddComponent<UIHandler>();
        ui.HelpDialogue = Obj("HelpDialogue");
        ui.PauseScreenDialogue = Obj("PauseScreenDialogue");
        ui.GameCompleteDialogue = Obj("GameCompleteDialogue");
        ui.GameFailDialogue = Obj("GameFailDialogue");
        ui.txtScore = Obj("Score").AddComponent<Text>();
        Obj("winsound").AddComponent<AudioSource>().playOnAwake = false;
        Obj("failsound").AddComponent<AudioSource>().playOnAwake = false;
        return ui;
    }
}
