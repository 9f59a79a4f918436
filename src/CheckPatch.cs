/*
 * Drives two timed trigger effects: entering a collider tagged patch shows the five water particle
 * objects and CheckSound1 for two seconds through the FinishLineReached coroutine, while entering
 * one tagged dirt shows dirtParticles and Check1 for five seconds through a delayed HideDirtEffect
 * call. Start hides all eight effect objects so both effects begin off. The cont counter is the
 * only state shared between the dirt branch and HideDirtEffect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CheckPatch : MonoBehaviour
{
    public GameObject waterParticle;
    public GameObject waterParticles1;
    public GameObject waterParticles2;
    public GameObject waterParticles3;
    public GameObject waterParticle4;
    public GameObject dirtParticles;
    public AudioSource CheckSound1;
    public AudioSource Check1;
    private Image dirtImage;
    /// <summary>
    /// Zero while no dirt effect is running and one while it is; set in OnTriggerEnter and cleared
    /// by HideDirtEffect.
    /// </summary>
    private int cont;
    public float decayTime = 3f;


    void Start()
    {
        waterParticle.gameObject.SetActive(false);
        waterParticles1.gameObject.SetActive(false);
        waterParticles2.gameObject.SetActive(false);
        waterParticles3.gameObject.SetActive(false);
        waterParticle4.gameObject.SetActive(false);
        dirtParticles.gameObject.SetActive(false);
        Check1.gameObject.SetActive(false);
        CheckSound1.gameObject.SetActive(false);
    }


    void Update()
    {

    }

    void OnTriggerEnter(Collider target)
    {

        if (target.gameObject.tag == "patch")
        {
            // Each entry cancels the earlier run and starts a new one, so the water shows for two
            // seconds from the latest entry.
            StopCoroutine("FinishLineReached");
            // The coroutine is started by name so that the string-based StopCoroutine call above
            // can find and stop an earlier run.
            StartCoroutine("FinishLineReached");
            Debug.Log("Its WOrking");


        }
        // cont blocks re-entry into a dirt zone until HideDirtEffect resets it five seconds later, so
        // the effect is not restarted midway.
        if (target.gameObject.tag == "dirt" && cont == 0)
        {
            dirtParticles.gameObject.SetActive(true);
            Check1.gameObject.SetActive(true);
            Invoke("HideDirtEffect", 5f);
            cont++;
        }

    }
    IEnumerator FinishLineReached()
    {
        waterParticle.gameObject.SetActive(true);
        waterParticles1.gameObject.SetActive(true);
        waterParticles2.gameObject.SetActive(true);
        waterParticles3.gameObject.SetActive(true);
        waterParticle4.gameObject.SetActive(true);
        CheckSound1.gameObject.SetActive(true);

        // If OnTriggerEnter restarts the coroutine during this wait, the stopped run skips the
        // hide steps below and the new run handles them.
        yield return new WaitForSeconds(2);
        waterParticle.gameObject.SetActive(false);
        waterParticles1.gameObject.SetActive(false);
        waterParticles2.gameObject.SetActive(false);
        waterParticles3.gameObject.SetActive(false);
        waterParticle4.gameObject.SetActive(false);
        CheckSound1.gameObject.SetActive(false);
    }
    void HideDirtEffect()
    {
        dirtParticles.gameObject.SetActive(false);
        Check1.gameObject.SetActive(false);
        cont = 0;
    }
}
