/*
 * Runs a sequence of enemy groups. 9.5 s after start it activates the first entry of
 * EnemyCollection. Whenever the current entry is active but has no active CapsuleCollider left on
 * or under it, the entry is destroyed and the next one is activated. Once the index reaches 6, the
 * player is reparented under cameraPivotParent and plays the dismount clip. The jump sound follows
 * 0.5 s later, and after 1 s the horse walks, the saddle hides and nextScript takes over.
 */
using UnityEngine;
[System.Serializable]
public class EnemyWaypointsActivation : MonoBehaviour {
    // an Array of enemies to spawn
    public GameObject[] EnemyCollection;
    // so we know which enemy is active
    public int EnemyCollectionActive;
    public PlayerRelativeControl playerRelativeControlScript;
    public Transform player;
    public GameObject horse;
    public Transform cameraPivotParent;
    public EnemyWaypointsActivation thisScript;
    public PatrolBehaviorNext nextScript;
    public AudioClip playerJump;
    // Use this for initialization
    void Start() {
        Invoke("StartEnemies", 9.5f);
    }

    // Update is called once per frame
    void Update() {
        // The sequence ends when the index reaches 6, whatever the array length.
        if (EnemyCollectionActive < 6) {
            // GetComponentsInChildren skips inactive objects, so an entry not yet switched on
            // would report no colliders. The activeSelf check stops the sequence from advancing
            // before StartEnemies has run.
            if (EnemyCollection[EnemyCollectionActive].GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0 && EnemyCollection[EnemyCollectionActive].activeSelf == true) {
                Destroy(EnemyCollection[EnemyCollectionActive]);
                EnemyCollectionActive++;
                EnemyCollection[EnemyCollectionActive].SetActive(true);
                print(EnemyCollectionActive);
            }
        } else {
            print("waypoint enemies dead");
            playerRelativeControlScript.enabled = false;
            player.parent = cameraPivotParent;
            player.GetComponent<Animation>()["archerHorseGetOff"].wrapMode = WrapMode.Once;
            player.GetComponent<Animation>().CrossFade("archerHorseGetOff", .5f, PlayMode.StopAll);
            Invoke("JumpAudio", 0.5f);
            Invoke("DisableScript", 1);
            // Once: the two Invokes still run on a disabled script.
            enabled = false;
        }
    }

    void StartEnemies() {
        EnemyCollection[EnemyCollectionActive].SetActive(true);
    }

    void JumpAudio() {
        GetComponent<AudioSource>().PlayOneShot(playerJump, 2f);
    }

    void DisableScript() {
        horse.GetComponent<Animation>().CrossFade("horseWalk",.5f,PlayMode.StopAll);
        GameObject.Find("horseSaddle/horseSaddle").SetActive(false);
        nextScript.enabled = true;
        thisScript.enabled = false;
    }
}
