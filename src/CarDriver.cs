/*
 * Watches the player's bus each frame and turns wheel contacts, collisions and trigger hits into
 * state changes on the PlayArea component of the MainCamera object. While the bus is nearly
 * stopped with all four wheels on ParkPlace or DropPassenger ground, it shows the door prompt and
 * sets PlayArea's Take or Drop flag. Moving off or stopping elsewhere clears both flags. Damage
 * and AI_Car collisions cost reward money and can fail the level, Water fails it at once, and
 * CheckPoint triggers advance PlayArea's checkpoint index. One-time tutorial panels are tracked by
 * the PlayerPrefs keys I0, I3 and I4, and they pause the game by setting Time.timeScale to zero.
 */
using System.Collections;
using UnityEngine;

public class CarDriver : MonoBehaviour
{
    /// <summary>
    /// Filled by GetGroundHit on each check, and read only after all four calls have returned true.
    /// </summary>
    private WheelHit WheelHitRL;
    private WheelHit WheelHitRR;
    private WheelHit WheelHitFL;
    private WheelHit WheelHitFR;
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    /// <summary>
    /// Cached in Start and read every frame by getHited, so the bus object must carry this
    /// component.
    /// </summary>
    private RCC_CarControllerV3 RccV3;
    /// <summary>
    /// Arms the park and drop prompts. True means the next stop on a marked area may fire them;
    /// false means they already fired for this stop. It is reset to true whenever the bus moves or
    /// stops on other ground.
    /// </summary>
    public bool hited = true;
    void Start()
    {
        RccV3 = GetComponent<RCC_CarControllerV3>();
    }
    void Update()
    {
        getHited();
    }
    void getHited()
    {
        // A speed at or below 1 counts as stopped. If the bus is stopped but any wheel is off the
        // ground, the whole block is skipped and PlayArea keeps its previous flags.
        if(RccV3.speed <= 1)
        {
            // The && chain short-circuits, so a wheel's hit is fetched only when the earlier
            // wheels are grounded. The tag checks below depend on all four hits being valid.
            if (FrontLeftWheel.GetGroundHit(out WheelHitFL) && FrontRightWheel.GetGroundHit(out WheelHitFR) && RearLeftWheel.GetGroundHit(out WheelHitRL) && RearRightWheel.GetGroundHit(out WheelHitRR))
            {
                // All four wheels must be on the same tag. A bus straddling a ParkPlace and plain
                // road falls to the final else and clears the prompt.
                if (WheelHitFL.collider.gameObject.tag == "ParkPlace" && WheelHitFR.collider.gameObject.tag == "ParkPlace" && WheelHitRL.collider.gameObject.tag == "ParkPlace" && WheelHitRR.collider.gameObject.tag == "ParkPlace")
                {
                    // Without this guard, the prompt and the tutorial pause would be reapplied on
                    // every frame the bus sits in the space.
                    if (hited)
                    {
                        GameObject FindMe = GameObject.Find("MainCamera");
                        PlayArea pa = FindMe.GetComponent<PlayArea>();
                        pa.DoorImg.texture = pa.DoorT[0];
                        pa.DoorImg.enabled = true;
                        pa.Take = true;
                        pa.Drop = false;
                        //instractions
                        if (PlayerPrefs.GetInt("I0") == 0)
                        {
                            // Hide every tutorial panel first so that only the selected one is
                            // visible.
                            foreach (GameObject g in pa.Instructions)
                            {
                                g.SetActive(false);
                            }
                            pa.InstructionAlert.enabled = true;
                            pa.Instructions[0].SetActive(true);
                            // Gameplay stays paused until something else restores the time scale.
                            Time.timeScale = 0;
                            PlayerPrefs.SetInt("I0", 123);
                        }
                        hited = false;
                    }
                }
                else if (WheelHitFL.collider.gameObject.tag == "DropPassenger" && WheelHitFR.collider.gameObject.tag == "DropPassenger" && WheelHitRL.collider.gameObject.tag == "DropPassenger" && WheelHitRR.collider.gameObject.tag == "DropPassenger")
                {
                    if (hited)
                    {
                        GameObject FindMe = GameObject.Find("MainCamera");
                        PlayArea pa = FindMe.GetComponent<PlayArea>();
                        pa.DoorImg.texture = pa.DoorT[0];
                        pa.DoorImg.enabled = true;
                        // Mirrors the ParkPlace branch with Drop and Take swapped, so the two
                        // flags are never both true, and uses tutorial slot 4.
                        pa.Drop = true;
                        pa.Take = false;
                        if (PlayerPrefs.GetInt("I4") == 0)
                        {
                            foreach (GameObject g in pa.Instructions)
                            {
                                g.SetActive(false);
                            }
                            pa.InstructionAlert.enabled = true;
                            pa.Instructions[4].SetActive(true);
                            Time.timeScale = 0;
                            PlayerPrefs.SetInt("I4", 123);
                        }
                        hited = false;
                    }
                }
                else
                {
                    // Stopped on ordinary ground: clear both flags and re-arm hited so that the
                    // next stop on a marked area fires again.
                    GameObject FindMe = GameObject.Find("MainCamera");
                    PlayArea pa = FindMe.GetComponent<PlayArea>();
                    pa.DoorImg.texture = pa.DoorT[0];
                    pa.DoorImg.enabled = false;
                    pa.Take = false;
                    pa.Drop = false;
                    hited = true;
                }
            }
        }
        else
        {
            // Moving faster than the stop threshold always hides the door prompt and re-arms the
            // one-shot.
            GameObject FindMe = GameObject.Find("MainCamera");
            PlayArea pa = FindMe.GetComponent<PlayArea>();
            pa.DoorImg.enabled = false;
            pa.DoorImg.texture = pa.DoorT[0];
            pa.Take = false;
            pa.Drop = false;
            hited = true;
        }
        
    }
    /// <summary>
    /// Damage and AI_Car hits are handled identically. Water skips the tutorial and the money check
    /// and fails the level immediately.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Damage")
        {
            // The first damaging hit only shows tutorial 3 and pauses the game; no money is
            // deducted for it.
            if(PlayerPrefs.GetInt("I3") == 0)
            {
                GameObject FindMe = GameObject.Find("MainCamera");
                PlayArea pa = FindMe.GetComponent<PlayArea>();
                foreach (GameObject g in pa.Instructions)
                {
                    g.SetActive(false);
                }
                pa.InstructionAlert.enabled = true;
                pa.Instructions[3].SetActive(true);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("I3", 123);
            }
            else
            {
                // The sad markers from DamageTime run independently of the failure check below.
                StartCoroutine("DamageTime");
                int dollars = PlayerPrefs.GetInt("DollarReward");
                // Each hit takes 5 from the level's DollarReward, which can go negative.
                dollars -= 5;
                PlayerPrefs.SetInt("DollarReward", dollars);
                int total = PlayerPrefs.GetInt("TotalRewards");
                // The Collide effect from Resources is placed at the first contact point of the
                // impact.
                ContactPoint contact = other.contacts[0];
                Vector3 position = contact.point;
                Instantiate(Resources.Load("Collide"), position, Quaternion.identity);
                // Failure adds the saved TotalRewards to the level's running DollarReward.
                // Example: with TotalRewards 0 and DollarReward 5 before the hit, the sum is 0 + 0
                // = 0, which fails. With TotalRewards 20, the sum is 20 and play goes on.
                if (total + dollars <= 0)
                {
                    GameObject FindMe = GameObject.Find("MainCamera");
                    PlayArea pa = FindMe.GetComponent<PlayArea>();
                    // Failing shows the LevelFailed canvas and plays its animation, shows an
                    // interstitial through the Add object, stops all three sounds and stops
                    // PlayArea's coroutine named GoTimer.
                    pa.LevelFailed.enabled = true;
                    pa.LevelFailed.GetComponentInChildren<Animation>().Play();
                    GameObject FP = GameObject.Find("Add");
                    GoogleMobileAdsDemoScript AP = FP.GetComponent<GoogleMobileAdsDemoScript>();
                    AP.Show_I();
                    GameObject FS = GameObject.Find("forSound");
                    BGSound BS = FS.GetComponent<BGSound>();
                    BS.bgStop();
                    BS.playAreaStop();
                    BS.HornStop();
                    pa.StopCoroutine("GoTimer");
                }
            }
        }
        else if(other.gameObject.tag == "AI_Car")
        {
            if (PlayerPrefs.GetInt("I3") == 0)
            {
                GameObject FindMe = GameObject.Find("MainCamera");
                PlayArea pa = FindMe.GetComponent<PlayArea>();
                foreach (GameObject g in pa.Instructions)
                {
                    g.SetActive(false);
                }
                pa.InstructionAlert.enabled = true;
                pa.Instructions[3].SetActive(true);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("I3", 123);
            }
            else
            {
                StartCoroutine("DamageTime");
                int dollars = PlayerPrefs.GetInt("DollarReward");
                dollars -= 5;
                PlayerPrefs.SetInt("DollarReward", dollars);
                int total = PlayerPrefs.GetInt("TotalRewards");
                ContactPoint contact = other.contacts[0];
                Vector3 position = contact.point;
                Instantiate(Resources.Load("Collide"), position, Quaternion.identity);
                if (total + dollars <= 0)
                {
                    GameObject FindMe = GameObject.Find("MainCamera");
                    PlayArea pa = FindMe.GetComponent<PlayArea>();
                    pa.LevelFailed.enabled = true;
                    pa.LevelFailed.GetComponentInChildren<Animation>().Play();
                    GameObject FP = GameObject.Find("Add");
                    GoogleMobileAdsDemoScript AP = FP.GetComponent<GoogleMobileAdsDemoScript>();
                    AP.Show_I();
                    GameObject FS = GameObject.Find("forSound");
                    BGSound BS = FS.GetComponent<BGSound>();
                    BS.bgStop();
                    BS.playAreaStop();
                    BS.HornStop();
                    pa.StopCoroutine("GoTimer");
                }
            }
        }
        else if (other.gameObject.tag == "Water")
        {
            // Falling into water fails the level whatever the money or tutorial state.
            GameObject FindMe = GameObject.Find("MainCamera");
            PlayArea pa = FindMe.GetComponent<PlayArea>();
            pa.LevelFailed.enabled = true;
            pa.LevelFailed.GetComponentInChildren<Animation>().Play();
            GameObject FP = GameObject.Find("Add");
            GoogleMobileAdsDemoScript AP = FP.GetComponent<GoogleMobileAdsDemoScript>();
            AP.Show_I();
            GameObject FS = GameObject.Find("forSound");
            BGSound BS = FS.GetComponent<BGSound>();
            BS.bgStop();
            BS.playAreaStop();
            BS.HornStop();
            pa.StopCoroutine("GoTimer");
        }
    }
    /// <summary>
    /// Picks one of three pairs of tagged spots, (1,5), (2,4) or (3,6), and spawns a Sad prefab at
    /// each, half a second apart. Random.Range with int arguments excludes the upper bound, so ran
    /// is 1, 2 or 3.
    /// </summary>
    IEnumerator DamageTime()
    {
        int ran = Random.Range(1, 4);
        if(ran == 1)
        {
            GameObject firstSpot = GameObject.FindGameObjectWithTag("1");
            // SadAnim is updated before each spawn, so it always holds the spot of the most
            // recently spawned marker.
            PlayerPrefs.SetInt("SadAnim", 1);
            Instantiate(Resources.Load("Sad"), firstSpot.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            GameObject secondSpot = GameObject.FindGameObjectWithTag("5");
            PlayerPrefs.SetInt("SadAnim", 5);
            Instantiate(Resources.Load("Sad"), secondSpot.transform.position, Quaternion.identity);
        }
        else if(ran == 2)
        {
            GameObject firstSpot = GameObject.FindGameObjectWithTag("2");
            PlayerPrefs.SetInt("SadAnim", 2);
            Instantiate(Resources.Load("Sad"), firstSpot.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            GameObject secondSpot = GameObject.FindGameObjectWithTag("4");
            PlayerPrefs.SetInt("SadAnim", 4);
            Instantiate(Resources.Load("Sad"), secondSpot.transform.position, Quaternion.identity);
        }
        else if(ran == 3 || ran == 4)
        {
            GameObject firstSpot = GameObject.FindGameObjectWithTag("3");
            PlayerPrefs.SetInt("SadAnim", 3);
            Instantiate(Resources.Load("Sad"), firstSpot.transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            GameObject secondSpot = GameObject.FindGameObjectWithTag("6");
            PlayerPrefs.SetInt("SadAnim", 6);
            Instantiate(Resources.Load("Sad"), secondSpot.transform.position, Quaternion.identity);
        }
        yield break;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "CheckPoint")
        {
            // The checkpoint sound plays unless sound2 is 1.
            if (PlayerPrefs.GetInt("sound2") != 1)
            {
                GameObject FS = GameObject.Find("forSound");
                BGSound BS = FS.GetComponent<BGSound>();
                BS.CPPlay();
            }
            GameObject FindMe = GameObject.Find("MainCamera");
            PlayArea pa = FindMe.GetComponent<PlayArea>();
            // The checkpoint just reached is hidden before the index advances, and then PlayArea
            // spawns the next characters. Swapping these lines would hide the next checkpoint
            // instead.
            pa.LevelPoints[pa.IndexOfCheckPoints].gameObject.SetActive(false);
            pa.IndexOfCheckPoints++;
            pa.GenerateCharacters();
        }
    }
}
