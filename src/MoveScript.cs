using UnityEngine;

public class MoveScript : MonoBehaviour
{
    bool IsMove= false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Once Move has been called, the object moves 3 units per second along its local forward.
        // This script never stops it.
        if (IsMove)
        {
            transform.Translate(Vector3.forward * Time.deltaTime * 3);
        }
    }
    public void Move()
    {
        IsMove = true;
    }
}
