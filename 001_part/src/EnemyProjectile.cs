/*
 * Flies an enemy arrow along its local negative x axis and removes it about 4 s after its first
 * frame. On hitting an object named "Third Person Control", "ArcherPlayer" or "Player", it hides
 * itself, spawns blood at ArcherPlayer for 1 s and takes 50 from the shared controller.MAX_HEALTH.
 * It plays hit and death sounds when MusicOn is "True". The shared static flags on FireButton and
 * this class are cleared 0.9 s after the hit by playerHitFalse.
 */
using UnityEngine;
[System.Serializable]
public class EnemyProjectile : MonoBehaviour {
    Vector3 velocity;
    public GameObject arrowPrefab;
    private bool disabled = true;
    private bool setSpeed;
    private float life = 5.0f;
    private float shootTime;
    public static bool check;
    private bool goBackToQuiver;
    public bool arrowIns = true;
    private Vector3 quiverLocalPosition;
    private Vector3 quiverLocalRotation;
    private Transform quiver;
    private bool forOnce1;
    private bool forOnce2;
    private float directionSetting;
    public GameObject archerRagdoll;
    public GameObject bloodPrefab;
    public AudioClip arrowHitPlayer;
    public AudioClip arrowHitPlayer1;
    public AudioClip playerDeath;
    public GameObject archer;
    /// <summary>
    /// Shared by every arrow: set on a hit and cleared by playerHitFalse 0.9 s later.
    /// </summary>
    public static bool playerHit;
    // Use this for initialization
    void Start() {
        check = false;
        // colliderOn enables the collider 0.5 s after spawn. OnCollisionEnter depends on the
        // collider being on.
        Invoke("colliderOn", .5f);
        gameObject.GetComponent<Renderer>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
        playerHit = true;
        FireButton.general = false;
        FireButton.check = true;
        playerHit = false;
        check = true;
        // set the quiver pos
        quiverLocalPosition = transform.localPosition;
        quiverLocalRotation = transform.localRotation.eulerAngles;
        quiver = transform.parent;
        forOnce1 = true;
        forOnce2 = true;
        playerHit = false;
    }

    // Update is called once per frame
    void Update() {
        // Speed is 27 units per second along local -x, for example 0.45 units per frame at 60 fps.
        velocity = transform.right * -27.0f;
        transform.position = transform.position + (velocity * Time.deltaTime);
        // Destroy is scheduled again every frame, and the earliest schedule wins, so the arrow
        // goes 4 s after its first Update.
        Destroy(gameObject, 4);// destroy arrow after some time
    }

    void OnCollisionEnter(Collision other) {
        PlayerRelativeControl.check = true;
        print(other.gameObject.name);
        if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player") {
            // Turning the collider off first means a single arrow damages the player only once.
            gameObject.GetComponent<Collider>().enabled = false;
            print("arrowHit");
            (GameObject.Find("_FireButton").GetComponent(typeof(FireButton)) as FireButton).zoomin();
            GameObject blood = null;
            // Hit sounds play only if health is still above zero before this hit's damage is
            // applied, and only with MusicOn set.
            if (controller.MAX_HEALTH > 0)
                if (PlayerPrefs.GetString("MusicOn") == "True") {
                    GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer, 0.5f);
                    GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer1, 0.5f);
                }
            gameObject.GetComponent<Renderer>().enabled = false;
            // Blood always spawns 1 unit above the object named ArcherPlayer, whichever of the
            // three names was hit.
            blood = Instantiate(bloodPrefab, GameObject.Find("ArcherPlayer").transform.position + new Vector3(0, 1, 0), GameObject.Find("ArcherPlayer").transform.rotation) as GameObject;
            playerHit = true;
            Destroy(blood, 1);
            Invoke("playerHitFalse", .9f);
            // Each hit takes 50. For example, from 120 the hits leave 70, then 20, then -30, and
            // the death sound plays on the third.
            controller.MAX_HEALTH -= 50;
            if (controller.MAX_HEALTH <= 0)
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    GetComponent<AudioSource>().PlayOneShot(playerDeath, 0.5f);
        }
    }

    void playerHitFalse() {
        FireButton.general = false;
        FireButton.check = true;
        playerHit = false;
        check = true;
        GameObject.Find("ArcherPlayer").GetComponent<Animation>()["shoot"].speed = 1;
    }

    void colliderOn() {
        gameObject.GetComponent<Collider>().enabled = true;
    }
}
