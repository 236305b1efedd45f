/*
 * Switches between two level setups by toggling their player, stag group and patrol-point objects.
 * The switch is driven by the static flags levelFirst and LevelSecond, which other code can set.
 * Each Update applies whichever flag is set and clears it. It then re-derives numOfStags (10 or
 * 15) and the flags from whichever archer player is active.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelControl : MonoBehaviour
{

    public GameObject FirstArcherPlayer;
    public GameObject SecondArcherPlayer;
    public GameObject FirstLevelStags;
    public GameObject secondLevelStags;

    public GameObject FirstPatrolpoints;
    public GameObject secondPatrolpoits;
    [NonSerialized]
    public static int numOfStags;

    [NonSerialized]
    public static bool levelFirst = true;

    [NonSerialized]
    public static bool LevelSecond = false;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {

        if (LevelSecond)
        {
            print("levelscond");
            levelFirst = false;

            FirstArcherPlayer.SetActive(false);
            FirstLevelStags.SetActive(false);
            FirstPatrolpoints.SetActive(false);

            SecondArcherPlayer.SetActive(true);
            secondLevelStags.SetActive(true);
            secondPatrolpoits.SetActive(true);
            LevelSecond = false;

        }
        // The order matters: if both flags are true, the second-level block runs first and sets
        // levelFirst false, so this block is skipped.
        if (levelFirst)
        {
            print("levelfirst");
            LevelSecond = false;

            FirstArcherPlayer.SetActive(true);
            FirstLevelStags.SetActive(true);
            FirstPatrolpoints.SetActive(true);

            SecondArcherPlayer.SetActive(false);
            secondLevelStags.SetActive(false);
            secondPatrolpoits.SetActive(false);
            levelFirst = false;
        }

        // The active player is checked after the switch, so the flag for the current level is set
        // again every frame, and that level's SetActive calls rerun on the next Update.
        if (FirstArcherPlayer.activeInHierarchy)
        {
            numOfStags = 10;
            levelFirst = true;
            LevelSecond = false;
        }

        if (SecondArcherPlayer.activeInHierarchy)
        {

            numOfStags = 15;
            levelFirst = false;
            LevelSecond = true;
        }
    }
}
