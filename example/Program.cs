// The start: plays the host's part for the seeding level, built from the game's own scripts as
// its scene would join them, and plays it until the level completes.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
    static void Main()
    {
        // Reset empties Host.objects, so it must run before any object is made. It also zeroes
        // time and clears PlayerPrefs and input, so the final reads show only what this run saved.
        Host.Reset();
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<AudioSource>();
        // Scripts are awoken only inside Host.Frame. The fields set on the next lines are
        // therefore in place before UIHandler's Awake and Start run.
        var ui = canvas.AddComponent<UIHandler>();
        ui.HelpDialogue = new GameObject("HelpDialogue");
        ui.PauseScreenDialogue = new GameObject("PauseScreenDialogue");
        ui.GameCompleteDialogue = new GameObject("GameCompleteDialogue");
        ui.GameFailDialogue = new GameObject("GameFailDialogue");
        ui.txtScore = new GameObject("Score").AddComponent<Text>();
        new GameObject("winsound").AddComponent<AudioSource>().playOnAwake = false;

        var slider = new GameObject("Slider").AddComponent<Sliderfilling>();
        slider.Healthbar = new GameObject("Bar").AddComponent<Image>();

        var tractor = new GameObject("Tractor");
        var seeding = tractor.AddComponent<SeccondLevelManHandler>();
        seeding.MainPlayer = new GameObject("MainPlayer");
        seeding.BeejWalaPlayer = new GameObject("BeejWalaPlayer");
        seeding.MainPlayer.transform.parent = tractor.transform;
        seeding.BeejWalaPlayer.transform.parent = tractor.transform;
        seeding.BeejWalaPlayer.SetActive(false);
        seeding.sliderValue = slider;

        var field = new GameObject("Field");
        field.tag = "field";
        var fieldTrigger = field.AddComponent<BoxCollider>();
        field.transform.position = new Vector3(0, 0, 20);
        // This first frame awakes and starts every script before any message is sent. It also sets
        // Time.deltaTime to 0.02 for the loop's first step.
        Host.Frame();

        // Drive onto the field, then hold the joystick while the tractor stays on it.
        while (Vector3.Distance(tractor.transform.position, field.transform.position) > 1)
        {
            // Each 0.02 s frame asks for 10 × 0.02 = 0.2 units along forward. Starting at z = 0,
            // the tractor needs about 95 frames to come within 1 unit of z = 20.
            tractor.transform.Translate(Vector3.forward * Time.deltaTime * 10);
            Host.Frame();
        }
        // The host has no physics, so the trigger is raised by hand. This call goes to every
        // script on the tractor.
        tractor.SendMessage("OnTriggerEnter", fieldTrigger);
        Console.WriteLine("On the field; seeding tractor shown: " + seeding.BeejWalaPlayer.activeSelf);
        CrossPlatformInputManager.SetAxis("Vertical", 1);
        // The loop stops when the complete dialog shows, or after 5000 frames (100 s at 0.02 s a
        // frame).
        for (int frame = 1; !ui.GameCompleteDialogue.activeSelf && frame <= 5000; frame++)
        {
            tractor.SendMessage("OnTriggerStay", fieldTrigger);
            Host.Frame();
            // Prints every 100 frames, which is every 2 s.
            if (frame % 100 == 0) Console.WriteLine("Bar filled: " + slider.Healthbar.fillAmount.ToString("0.00"));
        }
        Console.WriteLine("Bar filled: " + slider.Healthbar.fillAmount.ToString("0.00"));
        Console.WriteLine("Level complete dialog shown: " + ui.GameCompleteDialogue.activeSelf);
        // GetInt gives 0 for a key that was never saved.
        Console.WriteLine("CoinScore: " + PlayerPrefs.GetInt("CoinScore") + ", UnLocked: " + PlayerPrefs.GetInt("UnLocked"));
    }
}
