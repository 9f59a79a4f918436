/*
 * Drives the level scripts through scripted frames and checks what each leaves behind in
 * PlayerPrefs, the active scene, Time.timeScale, audio and object visibility. Each test builds its
 * objects by hand, wires the public fields, then runs a Host.Frame or Host.Run so the scripts act
 * before the asserts. PlayerPrefs is shared with the scripts, so values are seeded before building
 * and read back after. Canvas, Objective and Settings build scenes that several tests reuse.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class LevelFlowTests : SceneTest
{
    [Fact]
    public void SeedingFieldSwapsTractorsFillsTheBarAndCompletesTheLevel()
    {
        // The Canvas is built even though the seeding script never receives it, because the loop
        // below stops once its GameCompleteDialogue shows.
        var ui = Canvas();
        var slider = Obj("Slider").AddComponent<Sliderfilling>();
        slider.Healthbar = Obj("Bar").AddComponent<Image>();
        var tractor = Obj("Tractor");
        var seeding = tractor.AddComponent<SeccondLevelManHandler>();
        seeding.MainPlayer = Obj("MainPlayer", parent: tractor);
        seeding.BeejWalaPlayer = Obj("BeejWalaPlayer", parent: tractor);
        // The seeding tractor starts hidden, so the trigger below must be what shows it.
        seeding.BeejWalaPlayer.SetActive(false);
        seeding.sliderValue = slider;
        var field = Body("field");
        Host.Frame();

        // The main tractor's z of 7 is the value the seeding tractor is expected to take when it
        // replaces it.
        seeding.MainPlayer.transform.position = new Vector3(3, 0, 7);
        tractor.SendMessage("OnTriggerEnter", field);
        Assert.True(seeding.BeejWalaPlayer.activeSelf);
        Assert.False(seeding.MainPlayer.activeSelf);
        Assert.Equal(7, seeding.BeejWalaPlayer.transform.position.z);

        // With no steering input yet, a stay and a frame are expected to leave the bar empty.
        tractor.SendMessage("OnTriggerStay", field);
        Host.Frame();
        Assert.Equal(0, slider.Healthbar.fillAmount);

        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        // Steering right fills the bar; the loop allows up to 1100 frames and stops as soon as the
        // complete dialog shows, so a full bar must also have triggered GameComplete.
        for (int i = 0; i < 1100 && !ui.GameCompleteDialogue.activeSelf; i++)
        {
            tractor.SendMessage("OnTriggerStay", field);
            Host.Frame();
        }
        Assert.Equal(1, slider.Healthbar.fillAmount);
        Assert.True(ui.GameCompleteDialogue.activeSelf);
        // 200 is the coin reward that GameComplete is expected to add.
        Assert.Equal(200, PlayerPrefs.GetInt("CoinScore"));

        // Leaving the field is expected to undo the swap.
        tractor.SendMessage("OnTriggerExit", field);
        Assert.True(seeding.MainPlayer.activeSelf);
        Assert.False(seeding.BeejWalaPlayer.activeSelf);
    }

    [Fact]
    public void LevelScreensPauseResumeHelpRestartHomeAndTimeOver()
    {
        // Sound is saved as on, so the canvas music is expected to start at volume 0.5.
        PlayerPrefs.SetInt("SoundOnOff", 1);
        var ui = Canvas();
        var music = ui.GetComponent<AudioSource>();
        Host.Frame();
        Assert.False(ui.PauseScreenDialogue.activeSelf || ui.HelpDialogue.activeSelf);
        Assert.True(music.isPlaying);
        Assert.Equal(0.5f, music.volume);

        // Pause and help use different tiny time scales: 0.001 while paused and 0.0001 once help
        // opens. Resume then brings both back to 1.
        ui.PauseButtonPressed();
        Assert.True(ui.PauseScreenDialogue.activeSelf);
        Assert.Equal(0.001f, Time.timeScale);
        Assert.False(music.isPlaying);
        ui.HelpDialogueInGamePlayButtonPressed();
        Assert.True(ui.HelpDialogue.activeSelf);
        Assert.Equal(0.0001f, Time.timeScale);
        ui.ResumeButtonPressed();
        Assert.False(ui.PauseScreenDialogue.activeSelf || ui.HelpDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(music.isPlaying);

        // Timing out is expected to stop the music and play the "failsound" source that Canvas
        // placed beside the dialogs.
        ui.TimeOver();
        Assert.True(ui.GameFailDialogue.activeSelf);
        Assert.True(GameObject.Find("failsound").GetComponent<AudioSource>().isPlaying);
        Assert.False(music.isPlaying);
        // Restart must leave timeScale at 1 as well as reload "MainGameplay".
        ui.RestartButtonPressed();
        Host.Frame();
        Assert.Equal("MainGameplay", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Time.timeScale);

        // Home is pressed on a newly built Canvas after the reload.
        Canvas().HomeButtonPressed();
        Host.Frame();
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FirstLevelCompleteEarnsCoinsUnlocksTheNextAndLevelsUp()
    {
        var ui = Canvas();
        Host.Frame();
        // Starting from no saved coins, one completion gives 200 coins, shows them as text and
        // unlocks level 2.
        ui.GameComplete();
        Assert.Equal(200, PlayerPrefs.GetInt("CoinScore"));
        Assert.Equal("200", ui.txtScore.text);
        Assert.Equal(2, PlayerPrefs.GetInt("UnLocked"));
        Assert.True(GameObject.Find("winsound").GetComponent<AudioSource>().isPlaying);
        Assert.True(ui.GameCompleteDialogue.activeSelf);

        // Two presses leave LevelNo at 1, so the second press is expected not to advance it again.
        ui.LeveUpButtonPressed();
        ui.LeveUpButtonPressed();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal("MainGamePlay", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(0, 3, 3, "MainGamePlay")]
    [InlineData(9, 10, 10, "LevelSelection")]
    public void ReplayUnlocksNothingTheCountStopsAtTenAndLevelNineLeadsHome(int level, int unlocked, int unlockedAfter, string next)
    {
        PlayerPrefs.SetInt("LevelNo", level);
        PlayerPrefs.SetInt("UnLocked", unlocked);
        PlayerPrefs.SetInt("CoinScore", 400);
        var ui = Canvas();
        Host.Frame();
        ui.GameComplete();
        Assert.Equal(600, PlayerPrefs.GetInt("CoinScore"));
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("UnLocked"));
        ui.LeveUpButtonPressed();
        Host.Frame();
        Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelNo"));
        Assert.Equal(next, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PickButtonLoadsTheNextCartObject()
    {
        var ui = Canvas();
        // Two boxes are enough to see the order: the first press shows Box0 only, and two more
        // presses reach Box1.
        var cart = ui.gameObject.AddComponent<CartObjecctsManager>();
        cart.cartObjects = new[] { Obj("Box0"), Obj("Box1") };
        Host.Frame();
        Assert.False(cart.cartObjects[0].activeSelf || cart.cartObjects[1].activeSelf);
        ui.PicButtonPressed();
        Assert.True(cart.cartObjects[0].activeSelf);
        Assert.False(cart.cartObjects[1].activeSelf);
        ui.PicButtonPressed();
        ui.PicButtonPressed();
        Assert.True(cart.cartObjects[1].activeSelf);
    }

    [Fact]
    public void CountdownEndsInTheGameOverSceneWithNoEarning()
    {
        PlayerPrefs.SetInt("Earning", 50);
        var timer = Obj("Timer").AddComponent<TimeScript>();
        timer.TimeString = Obj("Time").AddComponent<Text>();
        // A three-second countdown shows "3", then "2" after one second. After 2.1 more seconds,
        // 3.1 in all, it is past zero.
        timer.time = 3;
        Host.Frame();
        Assert.Equal("3", timer.TimeString.text);
        Host.Run(1);
        Assert.Equal("2", timer.TimeString.text);
        Host.Run(2.1f);
        // Running out is expected to record "Crashed" and clear the 50 earning seeded above. The
        // scene switch shows only after the next frame.
        Assert.Equal("Crashed", PlayerPrefs.GetString("GameOver"));
        Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
        Host.Frame();
        Assert.Equal("GameOver", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// LevelNo is set before the manager is built so that its first frame reads the level.
    /// "Authored" stands for text placed in the scene, so a test can tell whether the script
    /// replaced it.
    /// </summary>
    ObjectiveManager Objective(int level)
    {
        PlayerPrefs.SetInt("LevelNo", level);
        var objective = Obj("Objective").AddComponent<ObjectiveManager>();
        objective.objectiveMenu = Obj("ObjectiveMenu");
        objective.objectiveTEXT = Obj("ObjectiveText").AddComponent<Text>();
        objective.objectiveTEXT.text = "Authored";
        Host.Frame();
        return objective;
    }

    [Fact]
    public void ObjectiveShowsASecondAfterStartAndReadyHidesIt()
    {
        var objective = Objective(3);
        // The menu stays hidden at 0.9 s and shows by 1.1 s, which brackets a one-second delay.
        Host.Run(0.9f);
        Assert.False(objective.objectiveMenu.activeSelf);
        Host.Run(0.2f);
        Assert.True(objective.objectiveMenu.activeSelf);
        Assert.StartsWith("Drive Your Car and Reach To The Safe House", objective.objectiveTEXT.text);
        objective.ready();
        Assert.False(objective.objectiveMenu.activeSelf);
    }

    [Theory]
    [InlineData(2, "Enter The Bank", false)]
    [InlineData(7, "Authored", true)]
    public void LevelTwosObjectiveStaysHiddenAndAnUnknownLevelKeepsTheScenesText(int level, string text, bool shown)
    {
        var objective = Objective(level);
        Assert.StartsWith(text, objective.objectiveTEXT.text);
        Host.Run(1.5f);
        Assert.StartsWith(text, objective.objectiveTEXT.text);
        Assert.Equal(shown, objective.objectiveMenu.activeSelf);
    }

    [Fact]
    public void SoundButtonsSwitchTheListenerAndAreSaved()
    {
        // Both On and Off start inactive, so whichever one is active afterwards was chosen by
        // SoundController.
        GameObject Controller()
        {
            var sound = Obj("Sound");
            Obj("On", parent: sound).SetActive(false);
            Obj("Off", parent: sound).SetActive(false);
            sound.AddComponent<SoundController>();
            Host.Frame();
            return sound;
        }
        var first = Controller().GetComponent<SoundController>();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
        first.OffButton();
        Assert.Equal(0, AudioListener.volume);
        Assert.False(first.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(first.transform.GetChild(1).gameObject.activeSelf);

        // A second controller reads the saved off state and shows Off rather than On.
        var next = Controller().transform;
        Assert.True(next.GetChild(1).gameObject.activeSelf);
        Assert.False(next.GetChild(0).gameObject.activeSelf);
        first.OnButton();
        Assert.Equal(1, AudioListener.volume);
        // After OnButton the saved "vol" value still reads 0, while the listener volume is back to
        // 1.
        Assert.Equal(0, PlayerPrefs.GetInt("vol", 1));
        Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
    }

    SoundSetting Settings()
    {
        var ui = Canvas();
        // A second AudioSource on the canvas makes the toggle checks below cover more than one
        // source.
        ui.gameObject.AddComponent<AudioSource>();
        var settings = Obj("Settings").AddComponent<SoundSetting>();
        settings.SettingDialouge = Obj("SettingDialog");
        settings.SettingDialouge.SetActive(false);
        settings.volumeslider = Obj("Volume").AddComponent<Slider>();
        // maxValue is 10, so slider values differ from the 0–1 volume and normalising is visible.
        settings.volumeslider.maxValue = 10;
        settings.soundbtn = Obj("SoundButton").AddComponent<Button>();
        settings.soundbtn.gameObject.AddComponent<Image>();
        settings.soundon = new Sprite();
        settings.soundoff = new Sprite();
        settings.audiosources = Obj("Music").AddComponent<AudioSource>();
        Host.Frame();
        return settings;
    }

    [Fact]
    public void SoundSettingsToggleTheCanvasSoundsAndShowTheDialog()
    {
        var settings = Settings();
        var canvas = GameObject.Find("Canvas").GetComponents<AudioSource>();
        var sprite = settings.soundbtn.GetComponent<Image>();
        Assert.Equal(0.5f, settings.audiosources.volume);
        // With no saved SoundOnOff, the canvas sources start disabled and the button shows the off
        // sprite.
        Assert.All(canvas, a => Assert.False(a.enabled));
        Assert.Same(settings.soundoff, sprite.sprite);

        // Each call flips on and off: on, off, on. The saved flag and the sprite follow each flip.
        settings.SoundOnOff();
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOff"));
        Assert.All(canvas, a => Assert.True(a.isPlaying));
        Assert.Same(settings.soundon, sprite.sprite);
        settings.SoundOnOff();
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOff", 1));
        Assert.All(canvas, a => Assert.False(a.enabled));
        Assert.Same(settings.soundoff, sprite.sprite);
        settings.SoundOnOff();
        Assert.All(canvas, a => Assert.True(a.enabled));
        Assert.Same(settings.soundon, sprite.sprite);

        settings.ShowDialogue();
        Assert.True(settings.SettingDialouge.activeSelf);
    }

    [Fact]
    public void SavedSoundStartsOnAndTheSliderIsSavedNormalised()
    {
        PlayerPrefs.SetInt("SoundOnOff", 1);
        PlayerPrefs.SetFloat("volumevaluefromslider", 0.3f);
        var settings = Settings();
        Assert.Equal(0.3f, settings.audiosources.volume);
        Assert.All(GameObject.Find("Canvas").GetComponents<AudioSource>(), a => Assert.True(a.enabled));
        Assert.Same(settings.soundon, settings.soundbtn.GetComponent<Image>().sprite);

        // A slider value of 4 out of a maximum of 10 is saved and applied as 0.4.
        settings.volumeslider.value = 4;
        settings.SliderValue();
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("volumevaluefromslider"));
        Assert.Equal(0.4f, settings.audiosources.volume);
    }

    [Fact]
    public void StopRotationPutsTimeBackToNormalSpeed()
    {
        // Time is slowed before the component exists, so the frame that follows must be what
        // restores 1.
        Time.timeScale = 0.001f;
        var still = Obj("Still").AddComponent<StopRotation>();
        still.transform.position = new Vector3(1, 2, 3);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        // Moving the object to y 0 and turning it 90° on z is expected to be undone on the next
        // frame: y goes back to 2 and z to 0.
        still.transform.position = Vector3.zero;
        still.transform.Rotate(0, 0, 90);
        Host.Frame();
        Assert.Equal(2, still.transform.position.y);
        Assert.Equal(0, still.transform.eulerAngles.z);
    }
}
