/*
 * This runs a timed intro. At 3.5 seconds it shows the title. At 4.2 seconds it spawns the dirt
 * effect at dirtpos with this object's rotation, enables patrolling on the objects tagged 1 and 2,
 * and plays the fall sound.
 */
using System;
using UnityEngine;

[Serializable]
public class liveMenuController : MonoBehaviour
{
    public GameObject title;
    public GameObject dirt;
    public AudioClip fallsound;
    public GameObject dirtpos;

    public virtual void Start()
    {
        Invoke("titleActive", 3.5f);
        Invoke("smokeActive", 4.2f);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void titleActive()
    {
        title.SetActive(true);
    }
    
    public virtual void smokeActive()
    {
        var _clone = Instantiate(dirt, dirtpos.transform.position, transform.rotation);
        // FindGameObjectWithTag returns only one active object per tag, so only the first match
        // for each tag is enabled.
        PatrolBehaviornew _patrolBehaviornew = (PatrolBehaviornew)(GameObject.FindGameObjectWithTag("1").GetComponent(typeof(PatrolBehaviornew)));
        _patrolBehaviornew.enabled = true;
        PatrolBehaviornew _patrolBehaviornew1 = (PatrolBehaviornew)(GameObject.FindGameObjectWithTag("2").GetComponent(typeof(PatrolBehaviornew)));
        _patrolBehaviornew1.enabled = true;
        // The sound plays only when the stored string is exactly "True"; any other value,
        // including a missing key, skips it.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(fallsound, 10);
        }
    }
}
