/*
 * Activates the assigned Arrow object when a collider tagged PlayerC enters this trigger; this
 * script never hides it again.
 */
using UnityEngine;

public class Arrow_Point : MonoBehaviour
{
    public GameObject Arrow;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnTriggerEnter(Collider target1)
    {

        if (target1.gameObject.tag == "PlayerC")
        {
            Arrow.gameObject.SetActive(true);

        }






    }



}
