/*
 * Tests for the driving scene's scripts: the garage that picks and buys cars, the switch between
 * walking and driving, the machines a tractor joins and rocks, the tilting tool, traffic on a
 * spline path and the truck's cargo. Each test builds its objects with Obj and Body, fills the
 * script's public fields, runs frames with Host, then checks active state, PlayerPrefs and
 * transforms. Some of the state these scripts use is static (carUnlockFlag, isDriving,
 * Global.Instance), so the builders set it before adding the component, since a value left by an
 * earlier test in the same process would otherwise carry over.
 */
using System;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests : SceneTest
{
    /// <summary>
    /// Builds a garage of three cars priced 0, 500 and 1000, where the static unlock flags leave
    /// cars 0 and 2 unlocked and car 1 locked; the flag array has five entries, more than the three
    /// cars. The price object gets a Text because the tests read the price message from it.
    /// </summary>
    CarMovingScript Garage(int coins)
    {
        CarMovingScript.carUnlockFlag = new bool[] { true, false, true, false, false };
        PlayerPrefs.SetInt("Coins", coins);
        var garage = Obj("Garage").AddComponent<CarMovingScript>();
        garage.RotationObj = Obj("Rotation");
        garage.playButton = Obj("Play");
        garage.unlockButton = Obj("Unlock");
        garage.coinsText = Obj("Coins").AddComponent<Text>();
        garage.DontEnoughCoins = Obj("Price");
        garage.DontEnoughCoins.AddComponent<Text>();
        garage.Cars = new[] { Obj("Car0"), Obj("Car1"), Obj("Car2") };
        garage.CarCoins = new[] { 0, 500, 1000 };
        Host.Frame();
        return garage;
    }

    [Fact]
    public void GarageSavesAnUnlockedCarAndPricesALockedOne()
    {
        var garage = Garage(0);
        // Moving onto locked car 1 shows it with the 500 price and the unlock button, but the
        // saved SelectedBus stays 0, the last unlocked choice.
        garage.MoveRight();
        Assert.True(garage.Cars[1].activeSelf);
        Assert.False(garage.Cars[0].activeSelf);
        Assert.Equal("Coins Require :500", garage.DontEnoughCoins.GetComponent<Text>().text);
        Assert.True(garage.unlockButton.activeSelf);
        Assert.False(garage.playButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));

        // Car 2 is unlocked, so stepping onto it saves index 2 and swaps the unlock button and
        // price for the play button.
        garage.MoveRight();
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedBus"));
        Assert.True(garage.playButton.activeSelf);
        Assert.False(garage.unlockButton.activeSelf);
        Assert.False(garage.DontEnoughCoins.activeSelf);
    }

    [Fact]
    public void GarageStopsAtItsEnds()
    {
        var garage = Garage(0);
        // MoveLeft at car 0 and MoveRight past car 2 leave the choice where it is; three steps
        // each way from the start end back on car 0 with SelectedBus still 0.
        garage.MoveLeft();
        Assert.True(garage.Cars[0].activeSelf);
        garage.MoveRight();
        garage.MoveRight();
        garage.MoveRight();
        Assert.True(garage.Cars[2].activeSelf);
        garage.MoveLeft();
        garage.MoveLeft();
        garage.MoveLeft();
        Assert.True(garage.Cars[0].activeSelf);
        Assert.False(garage.Cars[1].activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));
    }

    [Fact]
    public void UnlockingACarSpendsTheSavedCoins()
    {
        // With 600 coins, buying car 1 at 500 leaves 600 - 500 = 100, both saved and shown in the
        // coins text, and car 1 becomes the saved choice.
        var garage = Garage(600);
        garage.MoveRight();
        garage.unlockCar();
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("100", garage.coinsText.text);
        Assert.True(CarMovingScript.carUnlockFlag[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.True(garage.playButton.activeSelf);
        Assert.False(garage.unlockButton.activeSelf);
    }

    [Fact]
    public void TooFewCoinsUnlockNothing()
    {
        // 400 is under the 500 price, so the coins, the unlock flag and the saved choice are all
        // unchanged and the unlock button stays.
        var garage = Garage(400);
        garage.MoveRight();
        garage.unlockCar();
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.False(CarMovingScript.carUnlockFlag[1]);
        Assert.True(garage.unlockButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));
    }

    CarManager CarPoint()
    {
        // isDriving is static; it is set back to false so a value left by another test does not
        // show the exit button.
        CarManager.isDriving = false;
        var car = Obj("CarPoint").AddComponent<CarManager>();
        car.carEnterBTN = Obj("EnterButton");
        car.carExitBTN = Obj("ExitButton");
        return car;
    }

    [Fact]
    public void EnterButtonShowsWhileThePlayerIsAtTheCar()
    {
        var car = CarPoint();
        Host.Frame();
        // The enter button starts hidden, shows for a MyPlayer collider, and the exit message with
        // that same collider hides it again.
        Assert.False(car.carEnterBTN.activeSelf);
        AssertShowsOnlyFor(car.gameObject, "OnTriggerEnter", "Person", "MyPlayer", car.carEnterBTN);
        car.gameObject.SendMessage("OnTriggerExit", GameObject.FindWithTag("MyPlayer").GetComponent<Collider>());
        Assert.False(car.carEnterBTN.activeSelf);

        // The exit button follows the static isDriving flag after a frame, with no trigger
        // involved.
        CarManager.isDriving = true;
        Host.Frame();
        Assert.True(car.carExitBTN.activeSelf);
        CarManager.isDriving = false;
        Host.Frame();
        Assert.False(car.carExitBTN.activeSelf);
    }

    SwitchingManager Switching()
    {
        Obj("GameManager").AddComponent<GameManager>();
        var switching = Obj("Canvas").AddComponent<SwitchingManager>();
        switching.carSystem = Obj("CarSystem");
        switching.playerSystem = Obj("PlayerSystem");
        switching.joyStick = Obj("JoyStick");
        switching.carBTNs = new[] { Obj("Race"), Obj("Brake") };
        // The car system and its buttons start hidden, the on-foot state that enterCar and exitCar
        // swap from.
        switching.carSystem.SetActive(false);
        foreach (var button in switching.carBTNs) button.SetActive(false);
        return switching;
    }

    [Fact]
    public void EnteringAndLeavingTheCarSwapsSystemsAndButtons()
    {
        var car = CarPoint();
        var switching = Switching();
        Host.Frame();

        // enterCar shows the car system and car buttons, hides the player system and joystick and
        // sets isDriving, which after a frame makes the CarManager built above show its exit
        // button; exitCar reverses each of these.
        switching.enterCar();
        Host.Frame();
        Assert.True(switching.carSystem.activeSelf);
        Assert.False(switching.playerSystem.activeSelf);
        Assert.False(switching.joyStick.activeSelf);
        Assert.True(CarManager.isDriving);
        Assert.All(switching.carBTNs, b => Assert.True(b.activeSelf));
        Assert.True(car.carExitBTN.activeSelf);

        switching.exitCar();
        Host.Frame();
        Assert.False(switching.carSystem.activeSelf);
        Assert.True(switching.playerSystem.activeSelf);
        Assert.True(switching.joyStick.activeSelf);
        Assert.False(CarManager.isDriving);
        Assert.All(switching.carBTNs, b => Assert.False(b.activeSelf));
        Assert.False(car.carExitBTN.activeSelf);
    }

    [Fact]
    public void PersonReachingTheTractorEntersIt()
    {
        // The tractor responds to the Person tag, not CAR: reaching it shows the car system, hides
        // the player system and sets isDriving, with no error logged.
        CarManager.isDriving = false;
        var switching = Switching();
        var tractor = Obj("Tractor").AddComponent<tractorPos>();
        Host.Frame();
        AssertShowsOnlyFor(tractor.gameObject, "OnTriggerEnter", "CAR", "Person", switching.carSystem);
        Assert.False(switching.playerSystem.activeSelf);
        Assert.True(CarManager.isDriving);
        Assert.DoesNotContain(logs, l => l.StartsWith("Error"));
    }

    [Fact]
    public void JointButtonShowsWhileTheTractorIsAtTheMachine()
    {
        var machine = Obj("Machine").AddComponent<MachinesHandler>();
        machine.JointButton = Obj("JointButton").AddComponent<Button>();
        machine.JointButton.gameObject.SetActive(false);
        Host.Frame();
        // The join button shows for a CAR collider and is hidden again when that collider exits.
        AssertShowsOnlyFor(machine.gameObject, "OnTriggerEnter", "PlayerC", "CAR", machine.JointButton.gameObject);
        machine.gameObject.SendMessage("OnTriggerExit", GameObject.FindWithTag("CAR").GetComponent<Collider>());
        Assert.False(machine.JointButton.gameObject.activeSelf);
    }

    [Fact]
    public void JointToggleShowsTheAnimationButtonAndTheCutterToggles()
    {
        var handler = Obj("Machine").AddComponent<MachineAnimationHandler>();
        handler.AnimationButton = Obj("AnimationButton").AddComponent<Button>();
        handler.AnimationButton.gameObject.SetActive(false);
        handler.anim = Obj("Cutter").AddComponent<Animator>();
        Host.Frame();
        // Each JointUnjointbtn call flips the animation button, and each Animaterbtnclick flips
        // the cutterOn bool on the Animator.
        handler.JointUnjointbtn();
        Assert.True(handler.AnimationButton.gameObject.activeSelf);
        handler.JointUnjointbtn();
        Assert.False(handler.AnimationButton.gameObject.activeSelf);
        handler.Animaterbtnclick();
        Assert.True(handler.anim.GetBool("cutterOn"));
        handler.Animaterbtnclick();
        Assert.False(handler.anim.GetBool("cutterOn"));
    }

    /// <summary>
    /// Builds five machine slots: the On parts start hidden, and each Off copy sits under its own
    /// Tractor parent with a BoxCollider and starts hidden. The map marker, the endpoint tagged
    /// object with its renderer off and the OnableOBjects object are what the joins below change,
    /// and the saved level number decides which slot is used.
    /// </summary>
    OnOffManager Machines(int level)
    {
        PlayerPrefs.SetInt("LevelNo", level);
        var machines = Obj("Machines").AddComponent<OnOffManager>();
        machines.rotationSpeed = 20;
        machines.On = Enumerable.Range(0, 5).Select(i => Obj("On" + i)).ToArray();
        machines.Off = Enumerable.Range(0, 5).Select(i => Obj("Off" + i, parent: Obj("Tractor" + i))).ToArray();
        machines.FirstOffObjects = Enumerable.Range(0, 5).Select(i => Obj("FirstOff" + i)).ToArray();
        foreach (var on in machines.On) on.SetActive(false);
        foreach (var off in machines.Off)
        {
            off.AddComponent<BoxCollider>();
            off.SetActive(false);
        }
        machines.JointPointPartical = Obj("JointPoint");
        machines.AnimateButton = Obj("AnimateButton");
        machines.UnAnimateButton = Obj("UnAnimateButton");
        machines.jointButton = Obj("JointButton");
        machines.UnjointButton = Obj("UnjointButton");
        machines.AnimateButton.SetActive(false);
        machines.UnjointButton.SetActive(false);
        var marker = Obj("mapmarker");
        marker.AddComponent<SpriteRenderer>();
        marker.AddComponent<MapMarker>();
        var end = Obj("End", "endpoint");
        end.AddComponent<SpriteRenderer>().enabled = false;
        end.AddComponent<MapMarker>();
        Obj("OnableOBjects");
        Host.Frame();
        return machines;
    }

    /// <summary>
    /// Levels 1, 9, 3, 8 and 4 pick slots 0 to 4; each slot rocks its On part up to its own limit
    /// on localRotation.x, 0.085 for slot 0 and lower for the rest.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 0.085f)]
    [InlineData(9, 1, 0.066f)]
    [InlineData(3, 2, 0.077f)]
    [InlineData(8, 3, 0.077f)]
    [InlineData(4, 4, 0.077f)]
    public void LevelMachineJoinsRocksBetweenItsLimitsAndDetaches(int level, int index, float limit)
    {
        var machines = Machines(level);
        var marker = GameObject.Find("mapmarker").GetComponent<SpriteRenderer>();
        // animateButton joins the slot: the map marker hides, the endpoint shows, the On part
        // replaces its FirstOff object, and the unjoin and animate buttons replace the join button
        // and its particle.
        machines.animateButton();
        Assert.False(marker.enabled);
        Assert.True(GameObject.FindWithTag("endpoint").GetComponent<SpriteRenderer>().enabled);
        Assert.True(machines.On[index].activeSelf);
        Assert.False(machines.FirstOffObjects[index].activeSelf);
        Assert.True(machines.UnjointButton.activeSelf && machines.AnimateButton.activeSelf);
        Assert.False(machines.jointButton.activeSelf || machines.JointPointPartical.activeSelf);

        var part = machines.On[index].transform;
        machines.AnimationButtonDown();
        float max = 0, min = 0;
        // Over 75 frames with the button held, the largest x must come within 0.005 of the limit;
        // the smallest x is taken only once that peak is near, so it measures the swing back,
        // which must reach between -0.023 and -0.018, and by the end the part must have left that
        // low point.
        for (int i = 0; i < 75; i++)
        {
            Host.Frame();
            max = Math.Max(max, part.localRotation.x);
            if (max > limit - 0.005f) min = Math.Min(min, part.localRotation.x);
        }
        Assert.InRange(max, limit - 0.005f, limit);
        Assert.InRange(min, -0.023f, -0.018f);
        Assert.True(part.localRotation.x > min);
        // Releasing the button freezes the part where it stands for the next half second.
        machines.AnimationButtonUp();
        float held = part.localRotation.x;
        Host.Run(0.5f);
        Assert.Equal(held, part.localRotation.x);

        // UNanimateButton detaches: the slot's Off copy is shown with no parent and its collider
        // on, the On part hides, and the join button and particle come back.
        machines.UNanimateButton();
        var off = machines.Off[index];
        Assert.True(off.activeSelf);
        Assert.Null(off.transform.parent);
        Assert.True(off.GetComponent<BoxCollider>().enabled);
        Assert.False(machines.On[index].activeSelf);
        Assert.False(machines.UnjointButton.activeSelf);
        Assert.True(machines.jointButton.activeSelf && machines.JointPointPartical.activeSelf);
    }

    [Fact]
    public void LaterJoinParksTheDetachedCopyAndTheToggleRocks()
    {
        var machines = Machines(1);
        machines.animateButton();
        machines.UNanimateButton();
        // The endpoint marker is switched off before the second join, which must leave it off.
        GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive = false;
        // A second join on slot 0 hides the detached copy, turns off its collider and parks it
        // under OnableOBjects.
        machines.animateButton();
        var off = machines.Off[0];
        Assert.False(off.activeSelf);
        Assert.False(off.GetComponent<BoxCollider>().enabled);
        Assert.Equal("OnableOBjects", off.transform.parent.gameObject.name);
        Assert.True(machines.On[0].activeSelf);
        Assert.False(GameObject.FindWithTag("endpoint").GetComponent<MapMarker>().isActive);

        // AnimateButtonFunction toggles: the first call rocks the part to a positive x within 0.2
        // s, the second holds it still.
        machines.AnimateButtonFunction();
        Host.Run(0.2f);
        Assert.True(machines.On[0].transform.localRotation.x > 0);
        machines.AnimateButtonFunction();
        float held = machines.On[0].transform.localRotation.x;
        Host.Run(0.2f);
        Assert.Equal(held, machines.On[0].transform.localRotation.x);
    }

    toolcontrol Tool()
    {
        // Global.Instance is shared between tests, so its stop flag is cleared first; the tool
        // starts with Auto set to 1 and two kinematic limos under Limos.
        Global.Instance.isStopCheckingDistance = false;
        PlayerPrefs.SetInt("Auto", 1);
        var control = Obj("ToolControl").AddComponent<toolcontrol>();
        control.tool = Obj("Tool");
        control.btn = Obj("ToolButton");
        var limos = Obj("Limos");
        Obj("Limo0", parent: limos).AddComponent<Rigidbody>().isKinematic = true;
        Obj("Limo1", parent: limos).AddComponent<Rigidbody>().isKinematic = true;
        Host.Frame();
        return control;
    }

    [Fact]
    public void HeldToolTiltsTo358ThenDropsTheSavedLimo()
    {
        var control = Tool();
        // Held for 2.6 s, the tool reaches a z angle between 358 and 358.5, hides its button, sets
        // the stop flag and makes only the second limo, index 1, non-kinematic.
        control.toolbtnPresseddownstate();
        Host.Run(2.6f);
        Assert.InRange(control.tool.transform.eulerAngles.z, 358, 358.5f);
        Assert.False(control.btn.activeSelf);
        Assert.True(Global.Instance.isStopCheckingDistance);
        var limos = GameObject.Find("Limos").transform;
        Assert.False(limos.GetChild(1).GetComponent<Rigidbody>().isKinematic);
        Assert.True(limos.GetChild(0).GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void ToolHoldsWhenReleasedAndStopsOncePast358()
    {
        var control = Tool();
        control.toolbtnPresseddownstate();
        Host.Run(1);
        // Released after 1 s, the tool stays at a z between 334 and 358 for the next second with
        // its button shown; pressed again for 2 s, it has passed 358 and no longer moves.
        control.toolbtnPressedupstate();
        float z = control.tool.transform.eulerAngles.z;
        Assert.InRange(z, 334, 358);
        Host.Run(1);
        Assert.Equal(z, control.tool.transform.eulerAngles.z);
        Assert.True(control.btn.activeSelf);

        control.toolbtnPresseddownstate();
        Host.Run(2);
        z = control.tool.transform.eulerAngles.z;
        Host.Run(1);
        Assert.Equal(z, control.tool.transform.eulerAngles.z);
    }

    [Fact]
    public void PaintPointShowsWhileTheTractorStaysOnIt()
    {
        var paint = Obj("Paint").AddComponent<PaintearScript>();
        paint.PaintPoint = Obj("PaintPoint");
        paint.PaintPoint.SetActive(false);
        Host.Frame();
        // This check uses OnTriggerStay rather than Enter: the paint point shows while a CAR
        // collider stays.
        AssertShowsOnlyFor(paint.gameObject, "OnTriggerStay", "PlayerC", "CAR", paint.PaintPoint);
    }

    [Fact]
    public void RotationControlAlternatesBlendAndRotateFlipsTheNextChoice()
    {
        var control = Obj("Rotor").AddComponent<RotaionController>();
        control.anim = control.gameObject.AddComponent<Animator>();
        // Blend alternates 0.5 then 1; after Rotate the next call gives 1 again instead of 0.5.
        control.AnimationHandling();
        Assert.Equal(0.5f, control.anim.GetFloat("Blend"));
        control.AnimationHandling();
        Assert.Equal(1f, control.anim.GetFloat("Blend"));
        control.Rotate();
        control.AnimationHandling();
        Assert.Equal(1f, control.anim.GetFloat("Blend"));
    }

    [Fact]
    public void MoveScriptGoesForwardOnceTold()
    {
        var mover = Obj("Mover").AddComponent<MoveScript>();
        // At yaw 90 the forward direction is +x; the mover stays still until Move, then covers
        // about 3 units in 1 s with z unchanged.
        mover.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Run(1);
        Assert.Equal(0, mover.transform.position.x);
        mover.Move();
        Host.Run(1);
        Assert.InRange(mover.transform.position.x, 2.9f, 3.1f);
        Assert.InRange(mover.transform.position.z, -0.01f, 0.01f);
    }

    [Fact]
    public void WaypointMoverGoesRoundItsLoop()
    {
        var path = Obj("WPS");
        // Three WP-tagged points under WPS at three corners of an 8 by 8 square around the origin,
        // each with a collider for the arrival message.
        var points = new[] { new Vector3(0, 0, 8), new Vector3(8, 0, 8), new Vector3(8, 0, 0) };
        for (int i = 0; i < 3; i++)
        {
            var point = Obj("WP" + i, "WP", path);
            point.transform.position = points[i];
            point.AddComponent<BoxCollider>();
        }
        var mover = Obj("Mover").AddComponent<WPSManager>();
        mover.WPSObj = path;
        string reached = "";
        for (int frame = 0; frame < 250; frame++)
        {
            Host.Frame();
            // Arrival is faked: whenever the mover is within 0.3 of its Target, the test sends
            // OnTriggerEnter with that point's collider, and the visit order must start WP0 WP1
            // WP2 WP0, so after the last point it returns to the first.
            if (Vector3.Distance(mover.transform.position, mover.Target.position) < 0.3f)
            {
                reached += mover.Target.gameObject.name + " ";
                mover.gameObject.SendMessage("OnTriggerEnter", mover.Target.GetComponent<Collider>());
            }
        }
        Assert.StartsWith("WP0 WP1 WP2 WP0 ", reached);
    }

    VehicleWithSWS Traffic()
    {
        // A two-point path from the origin to z 500; after 1 s the car has gone about 15 units
        // along it without being told to start.
        var path = Obj("Path").AddComponent<PathManager>();
        path.waypoints = new[] { Obj("W0").transform, Obj("W1").transform };
        path.waypoints[1].position = new Vector3(0, 0, 500);
        var car = Obj("Traffic");
        var move = car.AddComponent<splineMove>();
        move.pathContainer = path;
        var vehicle = car.AddComponent<VehicleWithSWS>();
        vehicle.wheels = new[] { Obj("Wheel", parent: car).transform };
        vehicle.wheels[0].gameObject.AddComponent<Animator>();
        Host.Run(1);
        Assert.InRange(car.transform.position.z, 14.5f, 15.5f);
        return vehicle;
    }

    [Fact]
    public void TrafficStopsForABlockerAndMovesOnLater()
    {
        var vehicle = Traffic();
        var wheel = vehicle.wheels[0].GetComponent<Animator>();
        var player = Body("PlayerC");
        var other = Body("catch");
        // Both the PlayerC body and a catch body block the car: it must not move for a second and
        // its wheel animator is switched off.
        vehicle.gameObject.SendMessage("OnTriggerEnter", player);
        vehicle.gameObject.SendMessage("OnTriggerEnter", other);
        float z = vehicle.transform.position.z;
        Host.Run(1);
        Assert.Equal(z, vehicle.transform.position.z);
        Assert.False(wheel.enabled);

        // The player still blocks after the other leaves, and the ground staying changes nothing.
        vehicle.gameObject.SendMessage("OnTriggerExit", other);
        var ground = Body("Untagged");
        for (int i = 0; i < 800; i++)
        {
            vehicle.gameObject.SendMessage("OnTriggerStay", ground);
            Host.Frame();
        }
        Assert.Equal(z, vehicle.transform.position.z);

        // After the player leaves, the car is still at rest 4.9 s later but moving again within
        // 15.1 s, with its wheel animator back on.
        vehicle.gameObject.SendMessage("OnTriggerExit", player);
        Host.Run(4.9f);
        Assert.Equal(z, vehicle.transform.position.z);
        Host.Run(10.2f);
        Assert.True(vehicle.transform.position.z > z);
        Assert.True(wheel.enabled);
    }

    [Fact]
    public void TrafficStuckBehindTrafficGoesBackToItsStartAfterFiveSeconds()
    {
        var vehicle = Traffic();
        var other = Body("VehicleTraffic");
        vehicle.gameObject.SendMessage("OnTriggerEnter", other);
        vehicle.gameObject.SendMessage("OnTriggerEnter", Body("catch"));
        float z = vehicle.transform.position.z;
        // A VehicleTraffic blocker that stays keeps the car in place for 245 frames; ten more stay
        // messages, sent with no frame between them, send it back to z 0, its path start, and the
        // next frame it drives on with its wheel animator on.
        for (int i = 0; i < 245; i++)
        {
            vehicle.gameObject.SendMessage("OnTriggerStay", other);
            Host.Frame();
        }
        Assert.Equal(z, vehicle.transform.position.z);
        for (int i = 0; i < 10; i++) vehicle.gameObject.SendMessage("OnTriggerStay", other);
        Assert.Equal(0, vehicle.transform.position.z);
        Host.Frame();
        Assert.True(vehicle.transform.position.z > 0);
        Assert.True(vehicle.wheels[0].GetComponent<Animator>().enabled);
    }

    /// <summary>
    /// SelectedTask picks which cargo the truck shows once its first frame has run; Shown lists the
    /// active cargo objects by name.
    /// </summary>
    Car_Container Truck(int task)
    {
        PlayerPrefs.SetInt("SelectedTask", task);
        var truck = Obj("Truck").AddComponent<Car_Container>();
        truck.Container = Obj("Container");
        truck.Container1 = Obj("Container1");
        truck.Container2 = Obj("Container2");
        truck.Container4 = Obj("Container4");
        truck.oiltank = Obj("oiltank");
        truck.oiltank1 = Obj("oiltank1");
        truck.oiltank2 = Obj("oiltank2");
        truck.oiltank3 = Obj("oiltank3");
        truck.oiltank4 = Obj("oiltank4");
        truck.oiltank5 = Obj("oiltank5");
        Host.Frame();
        return truck;
    }

    static string Shown(Car_Container truck) => string.Join(" ", new[] {
        truck.Container, truck.Container1, truck.Container2, truck.Container4, truck.oiltank,
        truck.oiltank1, truck.oiltank2, truck.oiltank3, truck.oiltank4, truck.oiltank5 }
        .Where(o => o.activeSelf).Select(o => o.name));

    [Fact]
    public void TruckShowsTheTasksCargoAndEachPickupLoadsIt()
    {
        // Task 1 shows only oiltank1, and touching catch1 swaps it for oiltank.
        var truck = Truck(1);
        Assert.Equal("oiltank1", Shown(truck));
        truck.gameObject.SendMessage("OnTriggerEnter", Body("catch1"));
        Assert.Equal("oiltank", Shown(truck));
    }

    [Fact]
    public void TaskWithNoCargoKeepsTheSceneAndAPickupStillLoads()
    {
        // Task 3 hides nothing, so all ten cargo objects stay shown; touching catch7 still hides
        // Container4 and leaves Container shown.
        var truck = Truck(3);
        Assert.Equal(10, Shown(truck).Split(' ').Length);
        truck.gameObject.SendMessage("OnTriggerEnter", Body("catch7"));
        Assert.False(truck.Container4.activeSelf);
        Assert.True(truck.Container.activeSelf);
    }
}
