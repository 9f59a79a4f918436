/*
 * In Start, spawns one copy of the MapPointMidPoint prefab and gives its MidPoint component the
 * PlayerC-tagged object and this object, then mirrors this component's enabled state onto that
 * copy in OnEnable and OnDisable.
 */
using UnityEngine;

public class MapPoint : MonoBehaviour {

    public GameObject MapPointMidPoint;
    public GameObject MapPointMidPointInstance;


    private void Start()
    {
        if (MapPointMidPoint != null)
        {

            MapPointMidPointInstance = Instantiate(MapPointMidPoint);
            MidPoint mid = MapPointMidPointInstance.GetComponent<MidPoint>();
            mid.Player = GameObject.FindGameObjectWithTag("PlayerC");
            mid.MapPoint = gameObject;

        }

    }


    void OnDisable()
    {

        if (MapPointMidPointInstance != null)
        {

            MapPointMidPointInstance.SetActive(false);

        }

        print("script was removed");

    }

    void OnEnable()
    {

        // OnEnable runs before Start, so on first activation the instance is still null and this
        // does nothing.
        if (MapPointMidPointInstance != null)
        {

            MapPointMidPointInstance.SetActive(true);

        }
        print("script was added");

    }

    // Update is called once per frame
    void Update()
    {

    }
}
