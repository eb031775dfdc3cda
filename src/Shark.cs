/*
 * Controls a shark that circles waypoints, swims to the nearest low foundation and bites it away,
 * or chases the player when goForPlayer is set, draining health and building up a damage overlay.
 * Each frame runs one behaviour, checked in this order: chase, waypoint loop, then bite. A swim
 * timer starts the search for a foundation once it passes timeSwimming. Dropping below 10 health
 * sends the shark back to circling.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shark : MonoBehaviour
{
    public GameObject player;
    public GameObject damageScreen;
    public float rotationSpeed;
    public int health = 20;
    public float timeSwimming;
    public Animator anim;
    public Transform[] lerpPos;
    public float speed;
    public GameObject[] foundationsToBite;
    private Vector3 positionToBite = new Vector3(0f, 0f, 0f);
    public int nextPos;
    public float time;
    public float timeBiting;
    public bool bite;
    public GameObject pastObj;
    public GameObject foundationFound;
    public bool goForPlayer;

    private void Start()
    {
    }

    private void Update()
    {
        // Dropping below 10 health ends the chase and any bite and refills health to 20, so from
        // 20, a hit of 11 sends the shark back to circling.
        if (this.health < 10)
        {
            this.goForPlayer = false;
            this.bite = false;
            this.health = 20;
            this.time = 0f;
        }
        // Outside a chase, the overlay's alpha drops by 0.005 per frame until it reaches 0.
        if (!this.goForPlayer && this.damageScreen.GetComponent<Image>().color.a > 0f)
        {
            this.damageScreen.GetComponent<Image>().color -= new Color(0f, 0f, 0f, 0.005f);
        }
        else if (this.goForPlayer)
        {
            // speed is a distance moved per frame, since it is not multiplied by deltaTime.
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.player.transform.position, this.speed);
            base.transform.LookAt(this.player.transform);
            // Within 4 units, each frame takes 0.2 from healthLvl and 0.002 from the bar fill, and
            // raises the overlay alpha by 0.004.
            if (Vector3.Distance(this.player.transform.position, base.transform.position) < 4f)
            {
                this.player.GetComponent<HealthSystem>().healthLvl -= 0.2f;
                this.player.GetComponent<HealthSystem>().health.fillAmount -= 0.002f;
                this.damageScreen.GetComponent<Image>().color += new Color(0f, 0f, 0f, 0.004f);
            }
        }
        else if (!this.bite)
        {
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.lerpPos[this.nextPos].position, this.speed);
            Quaternion rotation = Quaternion.LookRotation(this.lerpPos[this.nextPos].position - base.transform.position);
            base.transform.rotation = Quaternion.Slerp(base.transform.rotation, rotation, Time.deltaTime * this.rotationSpeed);
            // Within 0.2 of a waypoint the shark heads for the next one and wraps to 0 after the
            // last, so with 3 waypoints it goes 0, 1, 2, 0.
            if (Vector3.Distance(base.transform.position, this.lerpPos[this.nextPos].position) < 0.2f)
            {
                this.nextPos++;
                if (this.nextPos >= this.lerpPos.Length)
                {
                    this.nextPos = 0;
                }
            }
        }
        else
        {
            base.transform.position = Vector3.MoveTowards(base.transform.position, this.positionToBite, this.speed);
            base.transform.LookAt(this.positionToBite);
            if (Vector3.Distance(base.transform.position, this.positionToBite) < 0.2f)
            {
                this.timeBiting += Time.deltaTime;
                // After more than 5 seconds at the target, its mesh is hidden and its tag becomes
                // FoundationCol, so later searches by the Foundation tag skip it.
                if (this.timeBiting > 5f)
                {
                    this.timeBiting = 0f;
                    this.foundationFound.GetComponent<MeshRenderer>().enabled = false;
                    this.foundationFound.tag = "FoundationCol";
                    this.bite = false;
                    this.time = 0f;
                }
            }
        }
        // The timer runs in every state and resets only when a bite ends, a search finds nothing,
        // or health drops.
        this.time += Time.deltaTime;
        // The chase branch is checked first, so a bite started here waits until goForPlayer is
        // cleared.
        if (this.time > this.timeSwimming && !this.bite)
        {
            this.bite = true;
            this.foundationsToBite = GameObject.FindGameObjectsWithTag("Foundation");
            this.pastObj = null;
            // pastObj keeps the nearest foundation so far.
            foreach (GameObject foundation in this.foundationsToBite)
            {
                if (this.pastObj == null || Vector3.Distance(base.transform.position, foundation.transform.position) < Vector3.Distance(base.transform.position, this.pastObj.transform.position))
                {
                    // Only foundations with a local height under 0.4 count, so the search keeps
                    // the nearest of those.
                    if (foundation.transform.localPosition.y < 0.4f)
                    {
                        this.positionToBite = foundation.transform.position;
                        this.foundationFound = foundation;
                        this.pastObj = foundation;
                    }
                }
            }
            // With no foundation left to bite, the shark goes on circling its waypoints.
            if (this.pastObj == null)
            {
                this.bite = false;
                this.time = 0f;
            }
        }
    }
}
