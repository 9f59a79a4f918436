using UnityEngine;

public class tractorPos : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// SendMessage reports an error if nothing on the Canvas handles enableTractor.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.GetComponent<Collider>().tag == "Person")
        {
            GameObject.Find("Canvas").SendMessage("enableTractor");
        }
    }
}
