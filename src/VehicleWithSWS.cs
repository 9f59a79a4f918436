/*
 * Drives a traffic vehicle along a splineMove path. It pauses while any blocker, tagged PlayerC,
 * catch, catch1 or VehicleTraffic, is inside its trigger, and it animates its wheels only while it
 * moves. Start sets the path speed to 15 and places the vehicle on its start waypoint. Resuming
 * waits a random delay and then checks the stopped flag again, so a new blocker arriving during
 * the wait keeps the vehicle paused. A vehicle held by other traffic for 5 seconds is put back at
 * its start waypoint and resumed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;

public class VehicleWithSWS : MonoBehaviour
{
    public float vehicleMaxSpeed = 10.0f;
    public Transform[] wheels;
    private splineMove mSplineMove;

    private bool isVehicleStopped;
    /// <summary>
    /// Counts the blockers now overlapping the trigger, and the vehicle may resume only when it
    /// returns to 0. For example, two cars enter (2), one leaves (1), and the vehicle stays
    /// stopped.
    /// </summary>
    private int blockersInside;
    private float stayTime;

    // Start is called before the first frame update
    void Start()
    {
        mSplineMove = GetComponent<splineMove>();
        mSplineMove.speed = 15;
        transform.position = mSplineMove.pathContainer.GetComponent<PathManager>().waypoints[mSplineMove.startPoint].position;
    }

    void WheelsMovements(bool isWheelMove)
    {
        foreach (Transform tire in wheels)
        {
            tire.GetComponent<Animator>().enabled = isWheelMove;
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        // Each blocker inside is counted. The isVehicleStopped flag makes a second blocker leave
        // the vehicle paused without pausing it again.
        if (collider.tag == "PlayerC" ||
            collider.tag == "catch" ||
            collider.tag == "catch1" ||
            collider.tag == "VehicleTraffic")
        {
            blockersInside++;
            if (isVehicleStopped == false)
            {
                isVehicleStopped = true;
                mSplineMove.Pause(0);
                WheelsMovements(false);
                stayTime = 0;
            }
        }
    }

    private void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "PlayerC" ||
             collider.tag == "catch" ||
             collider.tag == "catch1" ||
             collider.tag == "VehicleTraffic")
        {
            blockersInside--;
            if (isVehicleStopped == true && blockersInside == 0)
            {
                isVehicleStopped = false;
                // Moving resumes only after the last blocker leaves, and after a random delay of
                // 5 to 15 seconds.
                StartCoroutine(VehicleStartAgain());
                stayTime = 0;
            }
        }
    }

    private void OnTriggerStay(Collider collider)
    {
        if (isVehicleStopped == false &&
            (collider.tag != "PlayerC" &&
             collider.tag != "catch" &&
             collider.tag != "catch1" &&
             collider.tag != "VehicleTraffic"))
        {
            StartCoroutine(VehicleStartAgain());
        }
        else if (isVehicleStopped == true && collider.tag == "VehicleTraffic")
        {
            // stayTime is zeroed on each stop, so it measures time since the stop. OnTriggerStay
            // runs once per physics step for each overlapping collider, so two traffic vehicles
            // inside add time twice as fast.
            stayTime += Time.deltaTime;
            if (stayTime >= 5)
            {
                isVehicleStopped = false;
                ResetVehicleAgain();
            }
        }
    }

    IEnumerator VehicleStartAgain()
    {
        yield return new WaitForSeconds(Random.Range(5.0f, 15.0f));
        if (!isVehicleStopped)
        {
            mSplineMove.Resume();
            WheelsMovements(true);
        }
    }

    void ResetVehicleAgain()
    {
        transform.position = mSplineMove.pathContainer.GetComponent<PathManager>().waypoints[mSplineMove.startPoint].position;
        mSplineMove.Resume();
        WheelsMovements(true);
    }
}
