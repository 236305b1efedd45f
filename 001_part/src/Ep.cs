/*
 * Flies a slower enemy arrow along its local -x axis. When it comes within 1.85 units of camm,
 * Update disables this component. 0.2 s later Broken turns on gravity, sets isDraw and re-enables
 * the component so OnGUI covers the screen with isDrawTex. A collision with an object named "Third
 * Person Control", "ArcherPlayer" or "Player" hides the arrow, spawns blood at ArcherPlayer and
 * takes 1 from the shared controller.MAX_HEALTH. The shared hit flags are cleared 0.9 s later.
 */
using UnityEngine;
[System.Serializable]
public class Ep : MonoBehaviour {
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
    public bool isBroken;
    public bool isDraw;
    public Texture isDrawTex;
    public GameObject archerRagdoll;
    public GameObject bloodPrefab;
    public AudioClip arrowHitPlayer;
    public AudioClip arrowHitPlayer1;
    public AudioClip playerDeath;
    public GameObject archer;
    public static bool playerHit = false;
    public float dist;
    public GameObject camm;
    // Use this for initialization
    void Start() {
        // Each arrow has its own flag, so the break below runs once for every arrow.
        isBroken = true;
        check = false;
        // colliderOn enables the collider 0.5 s after spawn. Collisions register only after that.
        Invoke("colliderOn", .5f);
        gameObject.GetComponent<Renderer>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = false;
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
        // Once broken, it is on again for OnGUI alone.
        if (isDraw) return;
        // Speed is 10 units per second along local -x.
        velocity = transform.right * -10.0f;
        transform.position = transform.position + (velocity * Time.deltaTime);
        // Destroy is already scheduled from the first frame, so the broken arrow and its overlay
        // still go about 4 s after launch, even though Update returns early afterwards.
        Destroy(gameObject, 4);// destroy arrow after some time
        // Distance from the arrow to camm. For example, an arrow launched 10 units away reaches
        // 1.85 in about 0.8 s at this speed.
        dist = Mathf.Abs((gameObject.transform.position - camm.transform.position).magnitude);
        if (dist < 1.85f) {
            (gameObject.GetComponent(typeof(Ep)) as Ep).enabled = false;
            if (isBroken) {
                Invoke("Broken", .2f);
                isBroken = false;
            }
        }
    }

    void OnGUI() {
        // Drawn over the whole screen once the arrow has broken.
        if (isDraw)
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), isDrawTex);
    }

    void Broken() {
        // Start made the Rigidbody non-kinematic, so with gravity on the arrow falls under
        // physics.
        gameObject.GetComponent<Rigidbody>().useGravity = true;
        isDraw = true;
        enabled = true;
    }

    void OnCollisionEnter(Collision other) {
        PlayerRelativeControl.check = true;
        if (other.gameObject.name == "Third Person Control" || other.gameObject.name == "ArcherPlayer" || other.gameObject.name == "Player") {
            // Turning the collider off first keeps one arrow to a single hit.
            gameObject.GetComponent<Collider>().enabled = false;
            (GameObject.Find("_FireButton").GetComponent(typeof(FireButton)) as FireButton).zoomin();
            GameObject blood = null;
            if (controller.MAX_HEALTH > 0)
                if (PlayerPrefs.GetString("MusicOn") == "True") {
                    GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer, 0.5f);
                    GetComponent<AudioSource>().PlayOneShot(arrowHitPlayer1, 0.5f);
                }
            gameObject.GetComponent<Renderer>().enabled = false;
            blood = Instantiate(bloodPrefab, GameObject.Find("ArcherPlayer").transform.position + new Vector3(0, 1, 0), GameObject.Find("ArcherPlayer").transform.rotation) as GameObject;
            playerHit = true;
            Destroy(blood, 1);
            print("...........................before invoke...");
            Invoke("playerHitFalse", .9f);
            // Each hit takes 1 from shared health, compared with 50 per hit in EnemyProjectile.
            controller.MAX_HEALTH -= 1;
            if (controller.MAX_HEALTH <= 0)
                if (PlayerPrefs.GetString("MusicOn") == "True")
                    GetComponent<AudioSource>().PlayOneShot(playerDeath, 0.5f);
        }
    }

    void playerHitFalse() {
        print("...........................After invoke...");
        // Clears the shared static flags on FireButton and this class, and resets the speed of
        // ArcherPlayer's shoot clip to 1.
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
