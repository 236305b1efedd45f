/*
 * Steps this character 0.02 units per frame along its local x axis while its own static isLeft or
 * isRight flag is set, crossfading to the matching move animation, but only at normal time scale
 * and not while dying.
 */
using System;
using UnityEngine;

[Serializable]
public class Translate17 : MonoBehaviour
{

    /// <summary>
    /// These statics belong to Translate17 alone, separate from other classes' flags with the same
    /// names.
    /// </summary>
    [NonSerialized]
    public static bool isLeft;
    [NonSerialized]
    public static bool isRight;


    public virtual void  Start()
    {

    }

    public virtual void  Update()
    {
        if (gameObject.GetComponent<Animation>().IsPlaying("ARCH_Dying"))
            return;

        if (isLeft && Time.timeScale == 1)
        {
            transform.Translate(0.02f, 0, 0);
            GetComponent<Animation>().CrossFade("ARCH_moving_left:", 0.2f, PlayMode.StopAll);
        }
        // With both flags set, left moves along +x and right along -x, so the steps cancel, and
        // the right animation is requested last.
        if (isRight && Time.timeScale == 1)
        {
            transform.Translate(-0.02f, 0, 0);
            GetComponent<Animation>().CrossFade("ARCH_moving_right", 0.2f, PlayMode.StopAll);
        }
    }
}
