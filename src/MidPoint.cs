/*
 * Keeps this marker Distance units from the player along the line toward MapPoint, raised 50
 * units, and shows its own sprite while the player is at least Distance away, MapPoint's sprite
 * once closer. While either reference is missing it searches for the PlayerC-tagged object each
 * frame.
 */
using UnityEngine;

public class MidPoint : MonoBehaviour
{

    public GameObject Player;
    public GameObject MapPoint;
    public SpriteRenderer Image;
    public SpriteRenderer MapPointImage;
    public float Distance = 250;


    // Use this for initialization
    void Start()
    {
        
        Image = gameObject.GetComponent<SpriteRenderer>();
        MapPointImage = MapPoint.GetComponent<SpriteRenderer>();

    }


    public Vector3 LerpByDistance(Vector3 A, Vector3 B, float x)
    {
        // Returns the point x units from A toward B; for A at the origin, B at (0,0,10) and x of
        // 250 the result is (0,0,250), past B.
        return x * Vector3.Normalize(B - A) + A;
    }

    // Update is called once per frame
    void Update()
    {
        if (MapPoint && Player)
        {
            transform.position = LerpByDistance(Player.transform.position, MapPoint.transform.position, Distance);
            transform.position = new Vector3(transform.position.x, transform.position.y + 50, transform.position.z);
            //Changing color and sprite
            float cam_distance = Vector3.Distance(Player.transform.position, MapPoint.transform.position);
            if (cam_distance < Distance)
            {
                Image.enabled = false;
                MapPointImage.enabled = true;
            }
            else
            {

                Image.enabled = true;
                MapPointImage.enabled = false;
            }
        }

        else
        {
            Player = GameObject.FindGameObjectWithTag("PlayerC");
        }

    }
}
