/*
 * Two public toggle handlers: JointUnjointbtn flips isJoint and shows AnimationButton only while
 * isJoint is false, and Animaterbtnclick flips isAnimate, setting the Animator's cutterOn bool to
 * true on the first call and false on the next.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class MachineAnimationHandler : MonoBehaviour
{
    public Button JointButton;
    public Button AnimationButton;
    GameObject OtherGameObject;
    public Sprite OnJointimg, OffJointimg;
    public Slider Healthbar;
    /// <summary>
    /// Both flags start true, so the first JointUnjointbtn call shows AnimationButton.
    /// </summary>
    bool isJoint = true;
    bool isAnimate = true;
    public Animator anim;

    void Start()
    {

    }

    public void JointUnjointbtn()
    {
        if (isJoint)
        {
            isJoint = false;
            AnimationButton.gameObject.SetActive(true);

        }
        else
        {
            isJoint = true;
            AnimationButton.gameObject.SetActive(false);
        }
        print(isJoint);
    }

    public void Animaterbtnclick()
    {
        if (isAnimate)
        {
            anim.SetBool("cutterOn", true);
            isAnimate = false;

        }
        else
        {
            isAnimate = true;
            anim.SetBool("cutterOn", false);
        }

        print(isAnimate);
    }



}
