// Stand-in for the Simple Waypoint System plug-in (SWS): a path of waypoints, and a mover that
// goes from its start waypoint toward each next one at its speed, back to the first after the
// last, with Pause and Resume.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5;
        public int startPoint;
        int next;
        bool paused;
        float pauseLeft;

        void Start()
        {
            transform.position = pathContainer.waypoints[startPoint].position;
            next = (startPoint + 1) % pathContainer.waypoints.Length;
        }

        void Update()
        {
            if (paused)
            {
                if (pauseLeft <= 0 || (pauseLeft -= Time.deltaTime) > 0) return;
                paused = false;
            }
            var target = pathContainer.waypoints[next].position;
            var way = target - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude > step) transform.position = transform.position + way.normalized * step;
            else
            {
                transform.position = target;
                next = (next + 1) % pathContainer.waypoints.Length;
            }
        }

        /// <summary>Pauses for that many seconds; 0 pauses until Resume.</summary>
        public void Pause(float seconds = 0)
        {
            paused = true;
            pauseLeft = seconds;
        }

        public void Resume() => paused = false;
    }
}
