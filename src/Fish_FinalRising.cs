/*
 * Exposes through a static flag whether an instance exists, set in Awake and cleared in OnDestroy,
 * and freezes or resumes its Animator by setting its speed.
 */
using UnityEngine;

public class Fish_FinalRising : MonoBehaviour
{
    public Animator anim;
    public static bool isAlive = false;

    void Awake()
    {
        isAlive = true;
    }

    void OnDestroy()
    {
        isAlive = false;
    }

    public void Stop()
    {
        if (null != anim)
        { 
            anim.speed = 0;
        }
    }

    public void Play()
    {
        if (null != anim)
        { 
            anim.speed = 1.0f;
        }
    }
}
