/*
 * Each frame, copies the saved MusicOn preference onto this object's AudioSource, then checks the
 * scene for tags "1" to "5" in order. While this object's death animation plays, it shows one of
 * the arrow objects chosen by the first tag found, spawns one blood effect at cube1 and plays the
 * death clip once. The tag checks form an else-if chain, so only the lowest-numbered tag present
 * counts. The playerBloodEffect and issound fields stop the spawn and the sound from repeating,
 * even though this code runs every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowInstantiate : MonoBehaviour
{

    public GameObject arrow1;
    public GameObject arrow2;

    public GameObject arrow3;
    public GameObject arrow4;
    public GameObject cube1;
    public GameObject bloodPrefab;

    public AudioClip deerDeathaudio;
    public GameObject playerBloodEffect;
    public bool issound;

    public bool isactive;
    public virtual void  Start()
    {
    }

    public virtual void  Update()
    {
    		// These are two separate checks rather than an if/else, so any MusicOn value other
    		// than "True" or "False", including an unset key, leaves the AudioSource as it was.
    		if(PlayerPrefs.GetString("MusicOn") == "True")
                GetComponent<AudioSource>().enabled = true;
    		
    		if(PlayerPrefs.GetString("MusicOn") == "False")
            GetComponent<AudioSource>().enabled = false;
    		
        // FindWithTag returns null when no active object carries the tag, and the implicit bool
        // conversion treats that as false, so control falls through to the next tag.
        if (GameObject.FindWithTag("1"))
        {
            {
                if (GetComponent<Animation>().IsPlaying("death"))
                {
                    arrow1.SetActive(true);
                    // This runs every frame the death animation plays; the blood effect is spawned once.
                    if (!playerBloodEffect)
                        playerBloodEffect = (GameObject)Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation);
                    // This is called on every frame of the death animation; sound() clears issound
                    // on its first run, so the clip plays at most once until issound is set true
                    // again.
                    sound();
                }
            }
        }
        else if (GameObject.FindWithTag("2"))
        {
            {
                if (GetComponent<Animation>().IsPlaying("death"))
                {
                    arrow2.SetActive(true);
                    if (!playerBloodEffect)
                        playerBloodEffect = (GameObject)Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation);
                    sound();
                }
            }

        }
        else if (GameObject.FindWithTag("3"))
        {
            {
                if (GetComponent<Animation>().IsPlaying("death"))
                {
                    arrow3.SetActive(true);
                    if (!playerBloodEffect)
                        playerBloodEffect = (GameObject)Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation);
                    sound();
                }
            }

        }
        else if (GameObject.FindWithTag("4"))
        {
            {
                if (GetComponent<Animation>().IsPlaying("death"))
                {
                    arrow4.SetActive(true);
                    if (!playerBloodEffect)
                        playerBloodEffect = (GameObject)Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation);
                    sound();
                }
            }

        }
        else if (GameObject.FindWithTag("5"))
        {
            if (GetComponent<Animation>().IsPlaying("death"))
            {
                arrow4.SetActive(true);
                if (!playerBloodEffect)
                    playerBloodEffect = (GameObject)Instantiate(bloodPrefab, cube1.transform.position, cube1.transform.rotation);
                sound();
            }
        }
    }

    /// <summary>
    /// Plays the death clip at cube1's position only while issound is true. issound is cleared even
    /// when music is off, so a death that happens while muted never plays the clip later.
    /// </summary>
    public virtual void  sound()
    {
        if (issound)
        {
        		if(PlayerPrefs.GetString("MusicOn") == "True")
            AudioSource.PlayClipAtPoint(deerDeathaudio, cube1.transform.position);
            issound = false;
        }
    }
}
