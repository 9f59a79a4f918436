using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class LevelFlowTests : SceneTest
{
    [Fact]
    public void SeedingFieldSwapsTractorsFillsTheBarAndCompletesTheLevel()
    {
        var ui = Canvas();
        var slider = Obj("Slider").AddComponent<Sliderfilling>();
        slider.Healthbar = Obj("Bar").AddComponent<Image>();
        var tractor = Obj("Tractor");
        var seeding = tractor.AddComponent<SeccondLevelManHandler>();
        seeding.MainPlayer = Obj("MainPlayer", parent: tractor);
        seeding.BeejWalaPlayer = Obj("BeejWalaPlayer", parent: tractor);
        seeding.BeejWalaPlayer.SetActive(false);
        seeding.sliderValue = slider;
        var field = Body("field");
        Host.Frame();

        seeding.MainPlayer.transform.position = new Vector3(3, 0, 7);
        tractor.SendMessage("OnTriggerEnter", field);
        Assert.True(seeding.BeejWalaPlayer.activeSelf);
        Assert.False(seeding.MainPlayer.activeSelf);
        Assert.Equal(7, seeding.BeejWalaPlayer.transform.position.z);

        tractor.SendMessage("OnTriggerStay", field);
        Host.Frame();
        Assert.Equal(0, slider.Healthbar.fillAmount);

        CrossPlatformInputManager.SetAxis("Horizontal", 1);
        for (int i = 0; i < 1100 && !ui.GameCompleteDialogue.activeSelf; i++)
        {
            tractor.SendMessage("OnTriggerStay", field);
            Host.Frame();
        }
        Assert.Equal(1, slider.Healthbar.fillAmount);
        Assert.True(ui.GameCompleteDialogue.activeSelf);
        Assert.Equal(200, PlayerPrefs.GetInt("CoinScore"));

        tractor.SendMessage("OnTriggerExit", field);
        Assert.True(seeding.MainPlayer.activeSelf);
        Assert.False(seeding.BeejWalaPlayer.activeSelf);
    }
}
