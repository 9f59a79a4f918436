/*
 * Endlessly rocks this object by 0.25 about x and back, after 0.4 seconds.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	void Start ()
	{
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
