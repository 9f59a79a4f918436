/*
 * Two public toggles share isAnimating: Rotate only flips it, while AnimationHandling flips it and
 * sets the Animator's Blend float to 0.5 when it was true and 1 when it was false. Calling Rotate
 * between them changes which Blend value the next AnimationHandling call picks.
 */
using UnityEngine;

public class RotaionController : MonoBehaviour
{

    public GameObject rotaingOject;
    public RotationAxis roaxis;
    public Animator anim;
    public bool isRotating = false;
    public float rotaionSpeed;

    public enum RotationAxis
    {
        Xaxis,
        Yaxix,
        Zaxis
    }

    public bool isAnimating =true;
    void Start()
    {

    }

   

    public void Rotate()
    {

        isAnimating = !isAnimating;

        Debug.Log(isRotating);

    }
    public void AnimationHandling()
    {
        if (isAnimating)
        {
            print("tru");
            isAnimating = false;
           
            anim.SetFloat("Blend", .5f);
            
           
        }
        else
        {
            print("false");
            isAnimating = true;
            anim.SetFloat("Blend", 1f);
           
            
        }

    }
}
