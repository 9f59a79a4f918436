using UnityEngine;

/// <summary>
/// The cart's objects are hidden at Start; each pick shows the next one, and once all show a pick
/// changes nothing.
/// </summary>
public class CartObjecctsManager : MonoBehaviour
{
    public GameObject[] cartObjects;
    int picked;

    void Start()
    {
        for (int i = 0; i < cartObjects.Length; i++)
        {
            cartObjects[i].SetActive(false);
        }
    }

    public void PicFunction()
    {
        if (picked < cartObjects.Length)
        {
            cartObjects[picked].SetActive(true);
            picked++;
        }
    }
}
