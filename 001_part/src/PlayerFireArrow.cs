/*
 * Shows this particle effect only while GuiManager.checkPoint is 5, by setting the particle start
 * size to 0.3, and to 0 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerFireArrow : MonoBehaviour
{

    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
        if (GuiManager.checkPoint == 5)
            GetComponent<ParticleSystem>().startSize = 0.3f;
        else
            GetComponent<ParticleSystem>().startSize = 0;
    }


}
