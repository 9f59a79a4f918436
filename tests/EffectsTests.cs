/*
 * Tests for the effect and map scripts: the tractor's water and dirt particles, trigger-shown
 * arrows and sounds, the map marker and minimap helpers, the radar camera, and the iTween samples
 * and info panel. Each test builds objects with Obj and Body, sends trigger messages or runs timed
 * frames with Host, then checks active state, transforms and the lines captured in logs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class EffectsTests : SceneTest
{
    [Fact]
    public void PatchShowsWaterForTwoSecondsAndDirtForFiveWithoutRestarting()
    {
        var patch = Obj("Tractor").AddComponent<CheckPatch>();
        patch.waterParticle = Obj("Water0");
        patch.waterParticles1 = Obj("Water1");
        patch.waterParticles2 = Obj("Water2");
        patch.waterParticles3 = Obj("Water3");
        patch.waterParticle4 = Obj("Water4");
        patch.dirtParticles = Obj("Dirt");
        patch.CheckSound1 = Obj("WaterSound").AddComponent<AudioSource>();
        patch.Check1 = Obj("DirtSound").AddComponent<AudioSource>();
        Host.Frame();
        var water = new[] { patch.waterParticle, patch.waterParticles1, patch.waterParticles2, patch.waterParticles3, patch.waterParticle4, patch.CheckSound1.gameObject };
        Assert.All(water, w => Assert.False(w.activeSelf));
        Assert.False(patch.dirtParticles.activeSelf || patch.Check1.gameObject.activeSelf);

        // The water objects and the water sound show at once on a patch touch and stay for 2 s:
        // still on at 1.9 s, off at 2.1 s.
        patch.gameObject.SendMessage("OnTriggerEnter", Body("patch"));
        Assert.All(water, w => Assert.True(w.activeSelf));
        Assert.True(patch.CheckSound1.isPlaying);
        Host.Run(1.9f);
        Assert.All(water, w => Assert.True(w.activeSelf));
        Host.Run(0.2f);
        Assert.All(water, w => Assert.False(w.activeSelf));

        var dirt = Body("dirt");
        // Dirt lasts 5 s from the first touch: a second touch at 3 s does not restart it, so
        // everything is off at 5.1 s, and a touch after that shows the dirt again.
        patch.gameObject.SendMessage("OnTriggerEnter", dirt);
        Assert.True(patch.dirtParticles.activeSelf && patch.Check1.gameObject.activeSelf);
        Host.Run(3);
        patch.gameObject.SendMessage("OnTriggerEnter", dirt);
        Host.Run(2.1f);
        Assert.False(patch.dirtParticles.activeSelf || patch.Check1.gameObject.activeSelf);
        patch.gameObject.SendMessage("OnTriggerEnter", dirt);
        Assert.True(patch.dirtParticles.activeSelf);
    }

    [Fact]
    public void FirstDirtTouchStartsTheSound()
    {
        var patch = Obj("Patch").AddComponent<Patch_Sound>();
        patch.CheckSound2 = Obj("Sound").AddComponent<AudioSource>();
        Host.Frame();
        Assert.False(patch.CheckSound2.gameObject.activeSelf);
        // The sound object shows and plays only for a dirt collider.
        AssertShowsOnlyFor(patch.gameObject, "OnTriggerEnter", "patch", "dirt", patch.CheckSound2.gameObject);
        Assert.True(patch.CheckSound2.isPlaying);
    }

    [Fact]
    public void ArrowShowsWhenThePlayerReachesThePoint()
    {
        var point = Obj("Point").AddComponent<Arrow_Point>();
        point.Arrow = Obj("Arrow");
        point.Arrow.SetActive(false);
        Host.Frame();
        // The arrow shows for a PlayerC collider only.
        AssertShowsOnlyFor(point.gameObject, "OnTriggerEnter", "CAR", "PlayerC", point.Arrow);
    }

    [Fact]
    public void MarkerIsHeld250TowardTheMapPointSwapsIconsNearAndHidesWithThePoint()
    {
        var player = Obj("Player", "PlayerC");
        var prefabs = Obj("Prefabs");
        prefabs.SetActive(false);
        var prefab = Obj("MidPoint", parent: prefabs);
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<MidPoint>();
        var point = Obj("MapPoint");
        point.transform.position = new Vector3(0, 0, 1000);
        var pointIcon = point.AddComponent<SpriteRenderer>();
        point.AddComponent<MapPoint>().MapPointMidPoint = prefab;
        // With the player at the origin and the point 1000 away on z, the marker stands 250 along
        // that line and 50 up, showing its icon while the point's own icon is off.
        Host.Run(0.04f);

        var marker = point.GetComponent<MapPoint>().MapPointMidPointInstance;
        var icon = marker.GetComponent<SpriteRenderer>();
        Assert.Equal(250, marker.transform.position.z, 3);
        Assert.Equal(50, marker.transform.position.y, 3);
        Assert.True(icon.enabled);
        Assert.False(pointIcon.enabled);

        // At z 800 the player is 200 from the point; the marker still sits 250 ahead, at 800 + 250
        // = 1050, past the point itself, and the two icons swap.
        player.transform.position = new Vector3(0, 0, 800);
        Host.Frame();
        Assert.Equal(1050, marker.transform.position.z, 3);
        Assert.False(icon.enabled);
        Assert.True(pointIcon.enabled);

        // The marker follows the point's active state both ways.
        point.SetActive(false);
        Assert.False(marker.activeSelf);
        point.SetActive(true);
        Assert.True(marker.activeSelf);
    }

    [Fact]
    public void MinimapRadiusArrowAndMarkerGroupUseTheirRects()
    {
        var map = Obj("InnerMap").AddComponent<InnerMap>();
        var rect = map.InnerMapRect;
        // With a 200 by 150 rect and a centred pivot, the stub's corners lie at ±100 and ±75 and
        // the radius is 75; with the pivot at the bottom-left the corners start at 0, 0 and the
        // radius is 0.
        rect.sizeDelta = new Vector2(200, 150);
        Assert.Equal(75, map.getMapRadius());
        rect.pivot = new Vector2(0, 0);
        Assert.Equal(0, map.getMapRadius());

        var parent = Obj("Map");
        parent.transform.rotation = Quaternion.Euler(0, 0, 30);
        var arrow = Obj("Arrow", parent: parent);
        arrow.AddComponent<Image>();
        // rotate sets the world angle: under a parent turned 30 on z, rotating to 45 leaves the
        // arrow at 45 in world space, not 75.
        arrow.AddComponent<MapArrow>().rotate(Quaternion.Euler(0, 0, 45));
        Assert.Equal(45, arrow.transform.eulerAngles.z, 3);
        var bare = Obj("Bare").AddComponent<MapArrow>();
        // Without an Image, the arrow logs that no RectTransform was found and rotate throws.
        Assert.Throws<NullReferenceException>(() => bare.rotate(Quaternion.identity));
        Assert.Contains(logs, l => l.StartsWith("Error: RectTransform not found"));

        var group = Obj("Markers").AddComponent<MarkerGroup>();
        Assert.Same(group.transform, group.MarkerGroupRect);
    }

    [Fact]
    public void RadarCameraStaysOverThePlayerTurningWithItsHeading()
    {
        var player = Obj("Player", "PlayerC");
        player.transform.position = new Vector3(10, 2, 5);
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        var radar = Obj("RadarCamera").AddComponent<RadarCameraFollow>();
        foreach (var damping in new[] { "rotationDamping", "heightDamping" })
            typeof(RadarCameraFollow).GetField(damping, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(radar, 5f);
        Host.Frame();
        // The first frame logs a failed Invoke of SetDestination, and the camera is still below
        // height 5.
        Assert.Contains(logs, l => l == "Error: Trying to Invoke method: RadarCameraFollow.SetDestination couldn't be called.");
        Assert.True(radar.transform.position.y < 5);

        Host.Run(6);
        var camera = radar.transform;
        // After 6 s it sits straight over the player at height 25, pitched 90 to look down and
        // turned to the player's 90 heading; x then follows a player move within a single frame.
        Assert.Equal(10, camera.position.x, 3);
        Assert.Equal(5, camera.position.z, 3);
        Assert.Equal(25, camera.position.y, 2);
        Assert.Equal(90, camera.eulerAngles.x, 1);
        Assert.Equal(90, camera.eulerAngles.y, 2);

        player.transform.position = new Vector3(-4, 2, 0);
        Host.Frame();
        Assert.Equal(-4, camera.position.x, 3);
    }

    [Fact]
    public void SamplesMoveAndRotateToAndFro()
    {
        var mover = Obj("MoveSample").AddComponent<MoveSample>().transform;
        var rotor = Obj("RotateSample").AddComponent<RotateSample>().transform;
        // At 1.12 s the mover is near x 2 and by 2.12 s back at 0; the rotor reaches a quaternion
        // x of √0.5, a quarter turn, at 1.42 s and 0 at 2.42 s.
        Host.Run(1.12f);
        Assert.Equal(2, mover.position.x, 2);
        Host.Run(0.3f);
        Assert.Equal(Math.Sqrt(0.5), rotor.rotation.x, 2);
        Host.Run(0.7f);
        Assert.Equal(0, mover.position.x, 2);
        Host.Run(0.3f);
        Assert.Equal(0, rotor.rotation.x, 2);
    }

    [Fact]
    public void InfoPanelOpensItsAddressOnlyWhenTheLinkIsPressed()
    {
        const string address = "http://itween.pixelplacement.com";
        Obj("Info").AddComponent<SampleInfo>();
        Host.Frame();
        var drawn = Host.Gui();
        // Three strings are drawn with the address among them; it is logged only after Host.Gui is
        // called with that address.
        Assert.Equal(3, drawn.Count);
        Assert.Contains(address, drawn);
        Assert.DoesNotContain(logs, l => l.Contains(address));
        Host.Gui(address);
        Assert.Single(logs, l => l == "Log: " + address);
    }
}
