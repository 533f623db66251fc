/*
 * Runs one gameplay scene of a bus game: it either shows the level-select canvas or starts the
 * level stored in the "ParkingPlace" pref. Starting a level (Levels) collects that level's
 * checkpoints, places the chosen bus, picks the on-screen steering control and starts a one-second
 * countdown coroutine. Checkpoints are switched on one at a time through IndexOfCheckPoints.
 * Opening and closing the bus door while Take or Drop is set walks in or spawns passengers, adds
 * to "DollarReward" and moves to the next checkpoint; once the list runs out, GameOver is called.
 * Button handlers drive gears, indicators, horn, pause and scene loads, and progress, rewards and
 * stars persist as PlayerPrefs keys. Sound goes through a BGSound on the object named "forSound",
 * and the AudioListener is moved between that object and this one on scene entry and exit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Expects CarCamera and GameOver components on the same GameObject, since both are fetched with
/// GetComponent on this object; CarCamera.UserBus is indexed by the "UserBus" pref to reach the
/// driven bus.
/// </summary>
public class PlayArea : MonoBehaviour {

    /// <summary>
    /// These canvases are shown and hidden through their enabled flag rather than SetActive. Start
    /// hides the result, pause and instruction canvases and then shows either PlayAreaMenu or
    /// SelectLevel.
    /// </summary>
    public Canvas PlayAreaMenu, SelectLevel, LevelFailed, LevelCompleted, Pause, InstructionAlert;
    /// <summary>
    /// One-time tutorial panels: Levels shows index 5, and DoorClick shows 1 on opening and 2 on
    /// closing. Each is guarded by its own pref ("I5", "I1", "I2") that is set to 123 after first
    /// display, so the array needs at least six entries.
    /// </summary>
    public GameObject[] Instructions;

    public Text Timer;
    /// <summary>
    /// Seconds left in the current level. LocateTruck loads it from TimeForLevelCompletion, GoTimer
    /// decrements it, and Update renders it as mm:ss.
    /// </summary>
    public int TimeS;
    /// <summary>
    /// Time limit per level in seconds, indexed by ParkingPlace minus one, the same index as BusPos
    /// and BusRot.
    /// </summary>
    public int[] TimeForLevelCompletion;
    /// <summary>
    /// Update rewrites Dollar and Smily every frame from prefs; Dollar shows the stored total plus
    /// this run's DollarReward.
    /// </summary>
    public Text Speed,Smily,Dollar;
    /// <summary>
    /// SetController turns these on or off according to the "Controller" pref.
    /// </summary>
    public RawImage Steering, LeftArrow, RightArrow;
    public GameObject JoysTick;
    public RawImage Acceleration, Brake, HornImg;
    /// <summary>
    /// Index 0 is the released horn button and index 1 the pressed one, as set by HornUp and
    /// HornDown.
    /// </summary>
    public Texture[] HornT;
    public RawImage GearKnob, LeftLightImg, RightLightImg;
    /// <summary>
    /// Index 0 is the off state. The click handlers compare the current texture against element 0
    /// by reference to decide which way to toggle.
    /// </summary>
    public Texture[] LeftLightT, RightLightT;
    public RawImage DoorImg;
    /// <summary>
    /// The door's open or closed state is read from whichever texture DoorImg shows: element 0
    /// means closed, element 1 means open.
    /// </summary>
    public Texture[] DoorT;
    /// <summary>
    /// Slides the level grid between two pages. PanelPage records the current page (0 or 1) so Next
    /// and Previous pick the matching clip.
    /// </summary>
    public Animation Panel;
    public Button Left, Right;
    int PanelPage;
    /// <summary>
    /// Per-level widgets indexed from 0 for level 1. The loops in setLockTexture, setScore and
    /// setStars run up to unlockLevel, so each array needs at least that many entries.
    /// </summary>
    public RawImage[] StarImg,LockImg;
    /// <summary>
    /// Indexed directly by a level's stored "StarScore" value, so every stored score must be a
    /// valid index here; a level with no score yet reads 0.
    /// </summary>
    public Texture[] StarSetImg;
    public Text[] Reward;
    /// <summary>
    /// DoorClick reads these to choose between boarding waiting passengers (Take) and spawning
    /// passengers who leave (Drop). Start clears both.
    /// </summary>
    public bool   Drop, Take;

    //player & CheckPoints
    public Transform LevelCheckPoints;
    /// <summary>
    /// LevelWalls holds every active descendant transform of LevelCheckPoints; LevelCp holds those
    /// of the current level root.
    /// </summary>
    public Transform[] LevelWalls, LevelCp;
    /// <summary>
    /// First filled with the Level roots, then rebuilt by FindCheckPoints to hold only the current
    /// level's TakePassenger, DropPassenger and CheckPoint transforms in hierarchy order.
    /// </summary>
    public List<Transform> LevelPoints;
    /// <summary>
    /// Position in LevelPoints of the active checkpoint. DoorClick advances it, and
    /// GenerateCharacters ends the level when it reaches the list's count. It is not reset in this
    /// class.
    /// </summary>
    public int IndexOfCheckPoints;

    //Pos/Rot of Player
    public Vector3[] BusPos, BusRot;
    int BusPosRotValue;
    /// <summary>
    /// GearNo cycles 0 (neutral) → 1 (drive) → 3 (neutral) → 2 (reverse) → 0 in GearClick, so
    /// neutral sits between each change of direction.
    /// </summary>
    int UserBusSelected,GearNo;

    // Use this for initialization
    void Start () 
    {
        // Rewards earned in this run start at zero; only TotalRewards carries over, and Update
        // adds the two for display.
        PlayerPrefs.SetInt("DollarReward",0);
        PlayerPrefs.SetInt("HappyReward",0);
        Drop = Take = false;

        JoysTick.SetActive(false);
        // Index into CarCamera.UserBus for every bus access in this class.
        UserBusSelected = PlayerPrefs.GetInt("UserBus");

        // SelectLevelClick sets this pref to 1 and reloads this scene, so this branch opens the
        // level grid instead of starting a level.
        if(PlayerPrefs.GetInt("SelectLevel") == 1)
        {
            SelectLevel.enabled = true;
            PlayAreaMenu.enabled = false;

            // A zero (unset) value for this key seeds unlockLevel to 1 so level 1 opens on first
            // run; writing 100 keeps the seeding from repeating.
            if(PlayerPrefs.GetInt("1234567") == 0)
            {
                PlayerPrefs.SetInt("unlockLevel", 1);
                PlayerPrefs.SetInt("1234567", 100);             
            }

            // The grid opens on page 0, so the button that goes back a page starts disabled.
            Left.interactable = false;

            // Cleared so the next load of this scene goes straight into a level unless the grid is
            // requested again.
            PlayerPrefs.SetInt("SelectLevel", 0);
        }
        else
        {
            // Starts the level stored in ParkingPlace, which must be at least 1 because
            // LocateTruck and FindCheckPoints index with it minus one.
            Levels();

            GameObject addObject = GameObject.Find("Add");
            GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
            addScript.HideBannerAds();
        }

        // Applies the stored sound choices before play; both calls stop the shared background
        // track on BGSound.
        VolumeONOFF();
        VolumeONOFF1();

        // Chained assignment hides all four overlays in one statement; they are shown later by the
        // timer, game over, pause and tutorial paths.
        LevelFailed.enabled = LevelCompleted.enabled 
                            = Pause.enabled 
                            = InstructionAlert.enabled 
                            = false;
        DoorImg.enabled = false;

        // The grid's locks, rewards and stars are filled in on both branches, so the grid stays
        // current when a later SelectLevelClick reload opens it.
        setLockTexture();
        setScore();
        setStars();

        // The bus starts in neutral with semi-automatic gearing. The knob pivot y of 0.5 is the
        // neutral position that GearClick returns to, matching GearNo's starting value of 0.
        GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().semiAutomaticGear = true;
        GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().NGear = true;
        GearKnob.rectTransform.pivot = new Vector2(0.25f, 0.5f);

        // Pause and the tutorial panels set timeScale to 0, and that value carries over a scene
        // load, so it is reset here before any WaitForSeconds runs.
        Time.timeScale = 1;

        // Moves the AudioListener from forSound onto this object. Every scene-leaving handler
        // below does the reverse, so only one listener exists at a time.
        GameObject soundObject = GameObject.Find("forSound");
        Destroy(soundObject.GetComponent<AudioListener>());
        gameObject.AddComponent<AudioListener>();
    }
    /// <summary>
    /// A "soundImage" value of 1 silences the play-area track; any other value, including an unset
    /// 0, plays it. The background track is stopped in both cases.
    /// </summary>
    public void VolumeONOFF()
    {
        int imageNo = PlayerPrefs.GetInt("soundImage");
        if (imageNo != 1)
        {
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.bgStop();
            sound.playAreaPlay();
        }
        else
        {
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.bgStop();
            sound.playAreaStop();
        }
    }
    /// <summary>
    /// Stops the horn sound on the shared BGSound whatever the "soundImage1" pref holds.
    /// </summary>
    public void VolumeONOFF1()
    {
        int imageNo = PlayerPrefs.GetInt("soundImage1");

        if (imageNo != 1)
        {
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.HornStop();
        }
        else
        {
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.HornStop();
        }
    }
    /// <summary>
    /// Controller 0 shows the steering wheel, 2 the two arrows, 3 the joystick, and 1 hides all
    /// three. Any other value leaves the widgets as they are, which after Start means joystick
    /// hidden.
    /// </summary>
    void SetController()
    {
        if (PlayerPrefs.GetInt("Controller") == 0)
        {
            Steering.enabled = true;
            LeftArrow.enabled = false;
            RightArrow.enabled = false;
            JoysTick.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Controller") == 1)
        {
            Steering.enabled = false;
            LeftArrow.enabled = false;
            RightArrow.enabled = false;
            JoysTick.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Controller") == 2)
        {
            Steering.enabled = false;
            LeftArrow.enabled = true;
            RightArrow.enabled = true;
            JoysTick.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Controller") == 3)
        {
            Steering.enabled = false;
            LeftArrow.enabled = false;
            RightArrow.enabled = false;
            JoysTick.SetActive(true);
            // Started by name so it can be stopped by name; the joystick is enabled just above and
            // then bounced off and on by the coroutine.
            StartCoroutine("JoysTickDelay");
        }
    }
    /// <summary>
    /// Hides the joystick for 0.1 seconds of scaled time and then shows it again. While timeScale
    /// is 0 the wait does not finish.
    /// </summary>
    IEnumerator JoysTickDelay()
    {
        JoysTick.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        JoysTick.SetActive(true);
        StopCoroutine("JoysTickDelay");
    }
    /// <summary>
    /// Hides the lock icon for levels 1 through unlockLevel; for example, unlockLevel 3 clears
    /// LockImg[0] to LockImg[2].
    /// </summary>
    void setLockTexture()
    {
        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < unlocked; i++)
        {
            LockImg[i].enabled = false;
        }
    }
    /// <summary>
    /// Shows each unlocked level's stored reward, read from the key "Reward" plus the 1-based level
    /// number (Reward1 for index 0).
    /// </summary>
    void setScore()
    {
        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < unlocked; i++)
        {
            Reward[i].text = (PlayerPrefs.GetInt("Reward" + (i + 1))).ToString();
        }
    }
    /// <summary>
    /// Picks each unlocked level's star texture from its "StarScore" pref; a StarScore2 of 3 sets
    /// StarImg[1] to StarSetImg[3].
    /// </summary>
    void setStars()
    {
        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        for (int i = 0; i < unlocked; i++)
        {
            int score = PlayerPrefs.GetInt("StarScore" + (i + 1));
            StarImg[i].texture = StarSetImg[score];
        }
    }

    /// <summary>
    /// A "sound2" value of 1 mutes button clicks; any other value plays the effect.
    /// </summary>
    void ClickSound()
    {
        int imageNo = PlayerPrefs.GetInt("sound2");
        if (imageNo != 1)
        {
            GameObject soundObject = GameObject.Find("forSound");
            BGSound sound = soundObject.GetComponent<BGSound>();
            sound.BTEffect();
        }
    }
    /// <summary>
    /// Moves ParkingPlace one level forward and unlocks it if needed. Level 30 is the cap and
    /// returns without change. For example, ParkingPlace 4 with unlockLevel 4 gives 5 and 5, while
    /// ParkingPlace 2 with unlockLevel 6 gives 3 and leaves 6.
    /// </summary>
    public void levelUpValueSet()
    {
        int level = PlayerPrefs.GetInt("ParkingPlace");
        if (level == 30)
        {
            return;
        }
        PlayerPrefs.SetInt("ParkingPlace", level + 1);

        int unlocked = PlayerPrefs.GetInt("unlockLevel");
        if (level + 1 > unlocked)
        {
            PlayerPrefs.SetInt("unlockLevel", unlocked + 1);
        }
    }

    /// <summary>
    /// FindCheckPoints runs before LocateTruck, and both read ParkingPlace; FindCheckPoints also
    /// activates the first checkpoint through GenerateCharacters. This is reached from Start or
    /// from a Level button on the grid.
    /// </summary>
    void Levels()
    {
        FindCheckPoints();
        LocateTruck();
        SetController();

        PlayAreaMenu.enabled = true;
        SelectLevel.enabled = false;
        
        // Started by name so that GenerateCharacters and GoTimer itself can stop it with
        // StopCoroutine("GoTimer").
        StartCoroutine("GoTimer");
        // First-run tutorial panel 5. Unlike the door tutorials, it does not freeze time, so the
        // countdown keeps running behind it.
        if (PlayerPrefs.GetInt("I5") == 0)
        {
            foreach (GameObject instruction in Instructions)
            {
                instruction.SetActive(false);
            }
            InstructionAlert.enabled = true;
            Instructions[5].SetActive(true);
            PlayerPrefs.SetInt("I5", 123);
        }

        GameObject addObject = GameObject.Find("Add");
        GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
        addScript.HideBannerAds();
        // GameOver is told the level has begun after the checkpoints, bus position and timer are
        // set up.
        GetComponent<GameOver>().StartMethod();
    }
    void LocateTruck()
    {
        // Level numbers are 1-based, so ParkingPlace 3 selects BusPos[2], BusRot[2] and
        // TimeForLevelCompletion[2].
        BusPosRotValue = PlayerPrefs.GetInt("ParkingPlace")-1;
        GetComponent<CarCamera>().UserBus[UserBusSelected].transform.position
            = BusPos[BusPosRotValue];
        GetComponent<CarCamera>().UserBus[UserBusSelected].transform.rotation
            = Quaternion.Euler(BusRot[BusPosRotValue]);

        TimeS = TimeForLevelCompletion[BusPosRotValue];
    }
    /// <summary>
    /// Builds the checkpoint list for the current level and deactivates every checkpoint before
    /// GenerateCharacters turns on the one at IndexOfCheckPoints.
    /// </summary>
    void FindCheckPoints()
    {
        // GetComponentsInChildren with no includeInactive argument returns only active objects,
        // including LevelCheckPoints itself, so the level roots must be active when this runs.
        LevelWalls = LevelCheckPoints.GetComponentsInChildren<Transform>();
        LevelPoints = new List<Transform>();
        int index = 1;
        // Matches names in hierarchy order while expecting Level1, then Level2, and so on. With
        // children in the order Level1, Level3, Level2, the result is [Level1, Level2] and Level3
        // is skipped, so the roots must appear in numeric order.
        foreach (Transform point in LevelWalls)
        {
            if (point.name == "Level" + index)
            {
                LevelPoints.Add(point);
                index++;
            }
        }
        foreach (Transform point in LevelPoints)
        {
            point.gameObject.SetActive(false);
        }
        
        // Only the current level's root is switched back on, so its checkpoints are active and
        // visible to the GetComponentsInChildren call that follows.
        LevelPoints[PlayerPrefs.GetInt("ParkingPlace")-1].gameObject.SetActive(true);
        LevelCp = LevelPoints[PlayerPrefs.GetInt("ParkingPlace") - 1].GetComponentsInChildren<Transform>();
        LevelPoints = new List<Transform>();
        foreach (Transform point in LevelCp)
        {
            // The checkpoint order follows the hierarchy order under the level root, which is the
            // order in which the door logic will visit them.
            if (point.name == "TakePassenger" || point.name == "DropPassenger" || point.name == "CheckPoint")
            {
                LevelPoints.Add(point);
            }
        }
        foreach (Transform point in LevelPoints)
        {
            point.gameObject.SetActive(false);
        }
        GenerateCharacters();
    }
    /// <summary>
    /// Activates the checkpoint at IndexOfCheckPoints. If that checkpoint is a TakePassenger point,
    /// this also spawns waiting passengers. Once the index passes the end of the list, it stops the
    /// countdown and ends the level through GameOver.
    /// </summary>
    public void GenerateCharacters()
    {
        if(IndexOfCheckPoints < LevelPoints.Count)
        {
            LevelPoints[IndexOfCheckPoints].gameObject.SetActive(true);
            if (LevelPoints[IndexOfCheckPoints].gameObject.name == "TakePassenger")
            {
                // The integer overload of Random.Range excludes its upper bound, so passNo is 1 to
                // 5. Each case spawns exactly passNo characters from Resources, placed at the
                // first object found with each CharPoint tag.
                int passNo = UnityEngine.Random.Range(1, 6);
                if (passNo == 1)
                {
                    GameObject Point3 = GameObject.FindGameObjectWithTag("CharPoint3");
                    Instantiate(Resources.Load("Male_2"), Point3.transform.position, Point3.transform.rotation);
                }
                else if (passNo == 2)
                {
                    GameObject Point2 = GameObject.FindGameObjectWithTag("CharPoint2");
                    Instantiate(Resources.Load("Male_1"), Point2.transform.position, Point2.transform.rotation);
                    GameObject Point4 = GameObject.FindGameObjectWithTag("CharPoint4");
                    Instantiate(Resources.Load("Female_2"), Point4.transform.position, Point4.transform.rotation);
                }
                else if (passNo == 3)
                {
                    GameObject Point1 = GameObject.FindGameObjectWithTag("CharPoint1");
                    Instantiate(Resources.Load("Male_2"), Point1.transform.position, Point1.transform.rotation);
                    GameObject Point3 = GameObject.FindGameObjectWithTag("CharPoint3");
                    Instantiate(Resources.Load("Female_1"), Point3.transform.position, Point3.transform.rotation);
                    GameObject Point5 = GameObject.FindGameObjectWithTag("CharPoint5");
                    Instantiate(Resources.Load("Male_3"), Point5.transform.position, Point5.transform.rotation);
                }
                else if (passNo == 4)
                {
                    GameObject Point1 = GameObject.FindGameObjectWithTag("CharPoint1");
                    Instantiate(Resources.Load("Male_2"), Point1.transform.position, Point1.transform.rotation);
                    GameObject Point3 = GameObject.FindGameObjectWithTag("CharPoint3");
                    Instantiate(Resources.Load("Female_1"), Point3.transform.position, Point3.transform.rotation);
                    GameObject Point5 = GameObject.FindGameObjectWithTag("CharPoint5");
                    Instantiate(Resources.Load("Male_3"), Point5.transform.position, Point5.transform.rotation);
                    GameObject Point4 = GameObject.FindGameObjectWithTag("CharPoint4");
                    Instantiate(Resources.Load("Female_2"), Point4.transform.position, Point4.transform.rotation);
                }
                else if (passNo == 5)
                {
                    GameObject Point1 = GameObject.FindGameObjectWithTag("CharPoint1");
                    Instantiate(Resources.Load("Male_2"), Point1.transform.position, Point1.transform.rotation);
                    GameObject Point3 = GameObject.FindGameObjectWithTag("CharPoint3");
                    Instantiate(Resources.Load("Female_1"), Point3.transform.position, Point3.transform.rotation);
                    GameObject Point5 = GameObject.FindGameObjectWithTag("CharPoint5");
                    Instantiate(Resources.Load("Male_3"), Point5.transform.position, Point5.transform.rotation);
                    GameObject Point4 = GameObject.FindGameObjectWithTag("CharPoint4");
                    Instantiate(Resources.Load("Female_2"), Point4.transform.position, Point4.transform.rotation);
                    GameObject Point2 = GameObject.FindGameObjectWithTag("CharPoint2");
                    Instantiate(Resources.Load("Male_1"), Point2.transform.position, Point2.transform.rotation);
                }
            }
        }
        else
        {
            // All checkpoints are done, so the countdown is stopped first; this keeps it from
            // failing the level after GameOver has run.
            StopCoroutine("GoTimer");
            GetComponent<GameOver>().gameover();
        }
    }
    void Update()
    {
        // Splits the remaining seconds into minutes and seconds; TimeS 125 shows as "02:05".
        int Min = TimeS / 60;
        int Sec = TimeS % 60;
        Timer.text = Min.ToString("00") + ":" + Sec.ToString("00");
        
        // Read from PlayerPrefs every frame, so the DropPassenger coroutine's writes appear on
        // screen without further calls.
        Dollar.text = (PlayerPrefs.GetInt("TotalRewards") + PlayerPrefs.GetInt("DollarReward")).ToString();
        Smily.text = PlayerPrefs.GetInt("HappyReward").ToString();
    }

    /// <summary>
    /// Counts down in one-second steps of scaled time, so pausing (timeScale 0) freezes the clock.
    /// When TimeS reaches 0, it shows LevelFailed, calls Show_I on the Add object, silences all
    /// sounds and stops itself.
    /// </summary>
    IEnumerator GoTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            TimeS--;
            // The check runs right after each decrement, so the fail path runs once, on the tick
            // that brings the value to zero.
            if (TimeS == 0)
            {
                LevelFailed.enabled = true;
                LevelFailed.GetComponentInChildren<Animation>().Play();

                GameObject addObject = GameObject.Find("Add");
                GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
                addScript.Show_I();
                GameObject soundObject = GameObject.Find("forSound");
                BGSound sound = soundObject.GetComponent<BGSound>();
                sound.bgStop();
                sound.playAreaStop();
                sound.HornStop();
                StopCoroutine("GoTimer");
            }
        }
    }
    /// <summary>
    /// Steps the gear through GearNo's cycle. The knob image moves by shifting its pivot: y -0.5
    /// for gear 1, 1.5 for gear 2 and 0.5 for neutral. Leaving neutral starts the bus controller's
    /// ChangingGear coroutine, with 0 for GearNo 1 and -1 for GearNo 2, and clears NGear; entering
    /// neutral sets NGear.
    /// </summary>
    public void GearClick()
    {
        GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().semiAutomaticGear = true;
        ClickSound();
        if (GearNo == 0)
        {
            GearNo = 1;
            GearKnob.rectTransform.pivot = new Vector2(0.25f, -0.5f);

            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear", 0);
            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().NGear = false;
        }
        else if (GearNo == 1)
        {
            GearNo = 3;
            GearKnob.rectTransform.pivot = new Vector2(0.25f, 0.5f);
            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().NGear = true;
        }
        else if (GearNo == 2)
        {
            GearNo = 0;
            GearKnob.rectTransform.pivot = new Vector2(0.25f, 0.5f);
            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().NGear = true;
        }
        else
        {
            GearNo = 2;
            GearKnob.rectTransform.pivot = new Vector2(0.25f, 1.5f);

            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().StartCoroutine("ChangingGear", -1);
            GetComponent<CarCamera>().UserBus[UserBusSelected].GetComponent<RCC_CarControllerV3>().NGear = false;
        }
    }
    /// <summary>
    /// HornDown and HornUp form a press-and-release pair: the pressed texture plays the horn, and
    /// the released texture stops it.
    /// </summary>
    public void HornDown()
    {
        HornImg.texture = HornT[1];
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        sound.HornPlay();
    }
    public void HornUp()
    {
        HornImg.texture = HornT[0];
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        sound.HornStop();
    }
    /// <summary>
    /// Toggles the left indicator texture and forces the right one to its off texture. After either
    /// light handler runs, the other side shows element 0, so these handlers cannot leave both on.
    /// </summary>
    public void LeftLightClick()
    {
        ClickSound();
        if (LeftLightImg.texture == LeftLightT[0])
        {
            LeftLightImg.texture = LeftLightT[1];
        }
        else
        {
            LeftLightImg.texture = LeftLightT[0];
        }
        RightLightImg.texture = RightLightT[0];
    }
    public void RightLightClick()
    {
        ClickSound();
        if (RightLightImg.texture == RightLightT[0])
        {
            RightLightImg.texture = RightLightT[1];
        }
        else
        {
            RightLightImg.texture = RightLightT[0];
        }
        LeftLightImg.texture = LeftLightT[0];
    }
    /// <summary>
    /// Reads the door's state from DoorImg's texture. Opening plays Door_Open, starts boarding or
    /// drop-off, and disables the pedals. Closing stops boarding, may advance to the next
    /// checkpoint, re-enables the pedals and plays Door_Close.
    /// </summary>
    public void DoorClick()
    {
        ClickSound();
        if (DoorImg.texture == DoorT[0])
        {
            DoorImg.texture = DoorT[1];
            GetComponent<CarCamera>().UserBus[UserBusSelected]
                .GetComponentInChildren<Animation>().Play("Door_Open");

            if (Take == true)
            {
                // The passenger array is captured when the door opens, so characters spawned later
                // would not join this boarding run.
                GameObject[] passenger = GameObject.FindGameObjectsWithTag("Pass_Char");
                StartCoroutine("TakePassenger", passenger);
            }
            else if (Drop == true)
            {
                GameObject Look = GameObject.FindGameObjectWithTag("Look");
                StartCoroutine("DropPassenger", Look);
            }
            Acceleration.enabled = Brake.enabled = false;

            if (PlayerPrefs.GetInt("I1") == 0)
            {
                foreach (GameObject instruction in Instructions)
                {
                    instruction.SetActive(false);
                }
                InstructionAlert.enabled = true;
                Instructions[1].SetActive(true);
                // The first-time tutorial freezes time after the boarding or drop coroutine has
                // started, so their scaled-time waits hold until ContinueClick restores timeScale.
                Time.timeScale = 0;
                PlayerPrefs.SetInt("I1", 123);
            }
        }
        else
        {
            DoorImg.texture = DoorT[0];
            // Boarding is interrupted. The checkpoint advances only when no object tagged
            // Pass_Char remains (FindGameObjectWithTag returns null). If any are left, the same
            // checkpoint stays active, and reopening the door walks the rest in.
            if (Take == true)
            {
                GameObject[] passenger = GameObject.FindGameObjectsWithTag("Pass_Char");
                foreach (GameObject character in passenger)
                {
                    character.GetComponent<Char_Walk>().StopWalk();
                }
                StopCoroutine("TakePassenger");
                GameObject pass = GameObject.FindGameObjectWithTag("Pass_Char");
                if (!pass)
                {
                    LevelPoints[IndexOfCheckPoints].gameObject.SetActive(false);
                    IndexOfCheckPoints++;
                    GenerateCharacters();
                }
            }
            else if (Drop == true)
            {
                // A drop-off checkpoint advances as soon as the door closes. The DropPassenger
                // coroutine is not stopped here, so passengers still queued keep spawning after
                // the close.
                LevelPoints[IndexOfCheckPoints].gameObject.SetActive(false);
                IndexOfCheckPoints++;
                GenerateCharacters();
            }
            Acceleration.enabled = Brake.enabled = true;
            GetComponent<CarCamera>().UserBus[UserBusSelected]
                .GetComponentInChildren<Animation>().Play("Door_Close");

            if (PlayerPrefs.GetInt("I2") == 0)
            {
                foreach (GameObject instruction in Instructions)
                {
                    instruction.SetActive(false);
                }
                InstructionAlert.enabled = true;
                Instructions[2].SetActive(true);
                Time.timeScale = 0;
                PlayerPrefs.SetInt("I2", 123);
            }
        }
    }
    /// <summary>
    /// Calls Come on each captured passenger 1.2 seconds apart; with three passengers, the last one
    /// is sent 2.4 seconds after the door opens.
    /// </summary>
    IEnumerator TakePassenger(GameObject[] Passenger)
    {
        foreach (GameObject character in Passenger)
        {
            character.GetComponent<Char_Walk>().Come();
            yield return new WaitForSeconds(1.2f);
        }
        StopCoroutine("TakePassenger");
    }
    /// <summary>
    /// Spawns 1 to 5 leaving passengers at the Look object's position, facing 270 degrees about Y,
    /// one per second in the fixed order Male_1, Male_2, Female_2, Female_1, Male_3. Each one adds
    /// 10 to DollarReward and plays both DollarUI animations and the coin sound. For example,
    /// select 3 spawns three passengers over two seconds and adds 30.
    /// </summary>
    IEnumerator DropPassenger(GameObject look)
    {
        // The integer overload gives 1 to 5, and the branch number equals the number of passengers
        // spawned.
        int select = UnityEngine.Random.Range(1, 6);
        if (select == 1)
        {
            GameObject Passenger1 = (GameObject)Instantiate(Resources.Load("Male_1"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0,270,0));
            
            Passenger1.GetComponent<Char_Walk>().Go();

            // Each award reads and then rewrites the pref, so the awards stack on anything
            // DollarReward already holds from earlier checkpoints this run.
            int temp = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp + 10);
            GameObject Do = GameObject.FindGameObjectWithTag("DollarUI");
            Do.GetComponent<Animation>().Play();
            GameObject Do1 = GameObject.FindGameObjectWithTag("DollarUI_1");
            Do1.GetComponent<Animation>().Play();
            GameObject foo1 = GameObject.Find("forSound");
            BGSound sn = foo1.GetComponent<BGSound>();
            sn.Coin.Play();
        }
        else if (select == 2)
        {
            GameObject Passenger1 = (GameObject)Instantiate(Resources.Load("Male_1"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger1.GetComponent<Char_Walk>().Go();

            GameObject go = GameObject.FindGameObjectWithTag("DollarUI");
            go.GetComponent<Animation>().Play();
            GameObject go2 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go2.GetComponent<Animation>().Play();

            int temp = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp + 10);
            GameObject foo1 = GameObject.Find("forSound");
            BGSound sn = foo1.GetComponent<BGSound>();
            sn.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger2 = (GameObject)Instantiate(Resources.Load("Male_2"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger2.GetComponent<Char_Walk>().Go();

            GameObject go1 = GameObject.FindGameObjectWithTag("DollarUI");
            go1.GetComponent<Animation>().Play();
            GameObject go3 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go3.GetComponent<Animation>().Play();

            int temp1 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp1 + 10);
            GameObject foo2 = GameObject.Find("forSound");
            BGSound sn1 = foo2.GetComponent<BGSound>();
            sn1.Coin.Play();
        }
        else if (select == 3)
        {
            GameObject Passenger1 = (GameObject)Instantiate(Resources.Load("Male_1"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger1.GetComponent<Char_Walk>().Go();

            GameObject go = GameObject.FindGameObjectWithTag("DollarUI");
            go.GetComponent<Animation>().Play();
            GameObject go2 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go2.GetComponent<Animation>().Play();

            int temp = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp + 10);
            GameObject foo1 = GameObject.Find("forSound");
            BGSound sn = foo1.GetComponent<BGSound>();
            sn.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger2 = (GameObject)Instantiate(Resources.Load("Male_2"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger2.GetComponent<Char_Walk>().Go();

            GameObject go1 = GameObject.FindGameObjectWithTag("DollarUI");
            go1.GetComponent<Animation>().Play();
            GameObject go3 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go3.GetComponent<Animation>().Play();

            int temp1 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp1 + 10);
            GameObject foo2 = GameObject.Find("forSound");
            BGSound sn1 = foo2.GetComponent<BGSound>();
            sn1.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger3 = (GameObject)Instantiate(Resources.Load("Female_2"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger3.GetComponent<Char_Walk>().Go();

            GameObject go5 = GameObject.FindGameObjectWithTag("DollarUI");
            go5.GetComponent<Animation>().Play();
            GameObject go4 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go4.GetComponent<Animation>().Play();

            int temp2 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp2 + 10);
            GameObject foo3 = GameObject.Find("forSound");
            BGSound sn2 = foo3.GetComponent<BGSound>();
            sn2.Coin.Play();
        }
        else if (select == 4)
        {
            GameObject Passenger1 = (GameObject)Instantiate(Resources.Load("Male_1"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger1.GetComponent<Char_Walk>().Go();

            GameObject go = GameObject.FindGameObjectWithTag("DollarUI");
            go.GetComponent<Animation>().Play();
            GameObject go2 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go2.GetComponent<Animation>().Play();

            int temp = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp + 10);
            GameObject foo1 = GameObject.Find("forSound");
            BGSound sn = foo1.GetComponent<BGSound>();
            sn.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger2 = (GameObject)Instantiate(Resources.Load("Male_2"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger2.GetComponent<Char_Walk>().Go();

            GameObject go1 = GameObject.FindGameObjectWithTag("DollarUI");
            go1.GetComponent<Animation>().Play();
            GameObject go3 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go3.GetComponent<Animation>().Play();

            int temp1 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp1 + 10);
            GameObject foo2 = GameObject.Find("forSound");
            BGSound sn1 = foo2.GetComponent<BGSound>();
            sn1.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger3 = (GameObject)Instantiate(Resources.Load("Female_2"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger3.GetComponent<Char_Walk>().Go();

            GameObject go5 = GameObject.FindGameObjectWithTag("DollarUI");
            go5.GetComponent<Animation>().Play();
            GameObject go4 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go4.GetComponent<Animation>().Play();

            int temp2 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp2 + 10);
            GameObject foo3 = GameObject.Find("forSound");
            BGSound sn2 = foo3.GetComponent<BGSound>();
            sn2.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger4 = (GameObject)Instantiate(Resources.Load("Female_1"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger4.GetComponent<Char_Walk>().Go();

            GameObject go6 = GameObject.FindGameObjectWithTag("DollarUI");
            go6.GetComponent<Animation>().Play();
            GameObject go7 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go7.GetComponent<Animation>().Play();

            int temp3 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp3 + 10);
            GameObject foo4 = GameObject.Find("forSound");
            BGSound sn3 = foo4.GetComponent<BGSound>();
            sn3.Coin.Play();
        }
        else if (select == 5)
        {
            GameObject Passenger1 = (GameObject)Instantiate(Resources.Load("Male_1"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger1.GetComponent<Char_Walk>().Go();

            GameObject go = GameObject.FindGameObjectWithTag("DollarUI");
            go.GetComponent<Animation>().Play();
            GameObject go2 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go2.GetComponent<Animation>().Play();

            int temp = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp + 10);
            GameObject foo1 = GameObject.Find("forSound");
            BGSound sn = foo1.GetComponent<BGSound>();
            sn.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger2 = (GameObject)Instantiate(Resources.Load("Male_2"),
                                                    look.transform.position,
                                                    Quaternion.Euler(0, 270, 0));
            Passenger2.GetComponent<Char_Walk>().Go();

            GameObject go1 = GameObject.FindGameObjectWithTag("DollarUI");
            go1.GetComponent<Animation>().Play();
            GameObject go3 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go3.GetComponent<Animation>().Play();

            int temp1 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp1 + 10);
            GameObject foo2 = GameObject.Find("forSound");
            BGSound sn1 = foo2.GetComponent<BGSound>();
            sn1.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger3 = (GameObject)Instantiate(Resources.Load("Female_2"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger3.GetComponent<Char_Walk>().Go();

            GameObject go5 = GameObject.FindGameObjectWithTag("DollarUI");
            go5.GetComponent<Animation>().Play();
            GameObject go4 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go4.GetComponent<Animation>().Play();

            int temp2 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp2 + 10);
            GameObject foo3 = GameObject.Find("forSound");
            BGSound sn2 = foo3.GetComponent<BGSound>();
            sn2.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger4 = (GameObject)Instantiate(Resources.Load("Female_1"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger4.GetComponent<Char_Walk>().Go();

            GameObject go6 = GameObject.FindGameObjectWithTag("DollarUI");
            go6.GetComponent<Animation>().Play();
            GameObject go7 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go7.GetComponent<Animation>().Play();

            int temp3 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp3 + 10);
            GameObject foo4 = GameObject.Find("forSound");
            BGSound sn3 = foo4.GetComponent<BGSound>();
            sn3.Coin.Play();

            yield return new WaitForSeconds(1);
            GameObject Passenger5 = (GameObject)Instantiate(Resources.Load("Male_3"),
                                        look.transform.position,
                                        Quaternion.Euler(0, 270, 0));
            Passenger5.GetComponent<Char_Walk>().Go();

            GameObject go8 = GameObject.FindGameObjectWithTag("DollarUI");
            go8.GetComponent<Animation>().Play();
            GameObject go9 = GameObject.FindGameObjectWithTag("DollarUI_1");
            go9.GetComponent<Animation>().Play();

            int temp4 = PlayerPrefs.GetInt("DollarReward");
            PlayerPrefs.SetInt("DollarReward", temp4 + 10);
            GameObject foo5 = GameObject.Find("forSound");
            BGSound sn4 = foo5.GetComponent<BGSound>();
            sn4.Coin.Play();
        }
        StopCoroutine("DropPassenger");
    }

    /// <summary>
    /// Dismisses a tutorial panel and resumes scaled time, which also lets the paused countdown and
    /// passenger coroutines continue.
    /// </summary>
    public void ContinueClick()
    {
        InstructionAlert.enabled = false;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Stops the horn before freezing time so a held horn does not keep sounding while paused.
    /// </summary>
    public void PauseClick()
    {
        ClickSound();
        GameObject soundObject = GameObject.Find("forSound");
        BGSound sound = soundObject.GetComponent<BGSound>();
        sound.HornStop();

        Pause.enabled = true;
        Time.timeScale = 0;
    }
    public void ResumeClick()
    {
        ClickSound();
        Pause.enabled = false;
        Time.timeScale = 1;
    }
    /// <summary>
    /// Calls Show_I on the Add object, loads the Splash scene, and moves the AudioListener back to
    /// forSound, reversing what Start did.
    /// </summary>
    public void HomeClick()
    {
        ClickSound();
        GameObject addObject = GameObject.Find("Add");
        GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
        addScript.Show_I();
        Application.LoadLevel("Splash");
        GameObject soundObject = GameObject.Find("forSound");

        Destroy(gameObject.GetComponent<AudioListener>());
        soundObject.AddComponent<AudioListener>();
    }
    /// <summary>
    /// Sets the SelectLevel flag before reloading this scene, so the next Start opens the level
    /// grid with banner ads showing.
    /// </summary>
    public void SelectLevelClick()
    {
        ClickSound();
        GameObject addObject = GameObject.Find("Add");
        GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
        addScript.ShowBannerAds();
        PlayerPrefs.SetInt("SelectLevel", 1);
        Application.LoadLevel("PlayArea");
        GameObject soundObject = GameObject.Find("forSound");
        Destroy(gameObject.GetComponent<AudioListener>());
        soundObject.AddComponent<AudioListener>();
    }
    public void SelectLevelBackClick()
    {
        ClickSound();

        GameObject addObject = GameObject.Find("Add");
        GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
        addScript.ShowBannerAds();

        Application.LoadLevel("ChooseBus");
        GameObject soundObject = GameObject.Find("forSound");

        Destroy(gameObject.GetComponent<AudioListener>());
        soundObject.AddComponent<AudioListener>();
    }

    /// <summary>
    /// Reloads this scene with ParkingPlace unchanged, so the same level starts again from its
    /// initial timer and checkpoint.
    /// </summary>
    public void RestartClick()
    {
        ClickSound();
        Application.LoadLevel("PlayArea");
        GameObject soundObject = GameObject.Find("forSound");
        Destroy(gameObject.GetComponent<AudioListener>());
        soundObject.AddComponent<AudioListener>();
    }
    /// <summary>
    /// Below level 30, ParkingPlace is lowered by one before reloading; for example, 7 becomes 6.
    /// At 30 it reloads unchanged.
    /// </summary>
    public void RetryClick()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("ParkingPlace");
        if (lvl < 30)
        {
            lvl = lvl - 1;
            PlayerPrefs.SetInt("ParkingPlace", lvl);
            Application.LoadLevel("PlayArea");
        }
        else
        {
            Application.LoadLevel("PlayArea");
        }
        GameObject soundObject = GameObject.Find("forSound");
        Destroy(gameObject.GetComponent<AudioListener>());
        soundObject.AddComponent<AudioListener>();
    }
    /// <summary>
    /// Level 1 has no unlock check. Every later LevelN handler starts its level only when
    /// unlockLevel is at least N; otherwise the tap just plays the click sound.
    /// </summary>
    public void Level1()
    {
        ClickSound();
        PlayerPrefs.SetInt("ParkingPlace", 1);
        Levels();
    }
    /// <summary>
    /// Stores the chosen level in ParkingPlace before Levels reads it, so the order of these two
    /// calls matters.
    /// </summary>
    public void Level2()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 2)
        {
            PlayerPrefs.SetInt("ParkingPlace", 2);
            Levels();
        }
    }
    public void Level3()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 3)
        {
            PlayerPrefs.SetInt("ParkingPlace", 3);
            Levels();
        }
    }
    public void Level4()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 4)
        {
            PlayerPrefs.SetInt("ParkingPlace", 4);
            Levels();
        }
    }
    public void Level5()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 5)
        {
            PlayerPrefs.SetInt("ParkingPlace", 5);
            Levels();
        }
    }
    public void Level6()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 6)
        {
            PlayerPrefs.SetInt("ParkingPlace", 6);
            Levels();
        }
    }
    public void Level7()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 7)
        {
            PlayerPrefs.SetInt("ParkingPlace", 7);
            Levels();
        }
    }
    public void Level8()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 8)
        {
            PlayerPrefs.SetInt("ParkingPlace", 8);
            Levels();
        }
    }
    public void Level9()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 9)
        {
            PlayerPrefs.SetInt("ParkingPlace", 9);
            Levels();
        }
    }
    public void Level10()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 10)
        {
            PlayerPrefs.SetInt("ParkingPlace", 10);
            Levels();
        }
    }
    public void Level11()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 11)
        {
            PlayerPrefs.SetInt("ParkingPlace", 11);
            Levels();
        }
    }
    public void Level12()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 12)
        {
            PlayerPrefs.SetInt("ParkingPlace", 12);
            Levels();
        }
    }
    public void Level13()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 13)
        {
            PlayerPrefs.SetInt("ParkingPlace", 13);
            Levels();
        }
    }
    public void Level14()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 14)
        {
            PlayerPrefs.SetInt("ParkingPlace", 14);
            Levels();
        }
    }
    public void Level15()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 15)
        {
            PlayerPrefs.SetInt("ParkingPlace", 15);
            Levels();
        }
    }
    public void Level16()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 16)
        {
            PlayerPrefs.SetInt("ParkingPlace", 16);
            Levels();
        }
    }
    public void Level17()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 17)
        {
            PlayerPrefs.SetInt("ParkingPlace", 17);
            Levels();
        }
    }
    public void Level18()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 18)
        {
            PlayerPrefs.SetInt("ParkingPlace", 18);
            Levels();
        }
    }
    public void Level19()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 19)
        {
            PlayerPrefs.SetInt("ParkingPlace", 19);
            Levels();
        }
    }
    public void Level20()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 20)
        {
            PlayerPrefs.SetInt("ParkingPlace", 20);
            Levels();
        }
    }
    public void Level21()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 21)
        {
            PlayerPrefs.SetInt("ParkingPlace", 21);
            Levels();
        }
    }
    public void Level22()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 22)
        {
            PlayerPrefs.SetInt("ParkingPlace", 22);
            Levels();
        }
    }

    public void Level23()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 23)
        {
            PlayerPrefs.SetInt("ParkingPlace", 23);
            Levels();
        }
    }
    public void Level24()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 24)
        {
            PlayerPrefs.SetInt("ParkingPlace", 24);
            Levels();
        }
    }
    public void Level25()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 25)
        {
            PlayerPrefs.SetInt("ParkingPlace", 25);
            Levels();
        }
    }
    public void Level26()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 26)
        {
            PlayerPrefs.SetInt("ParkingPlace", 26);
            Levels();
        }
    }
    public void Level27()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 27)
        {
            PlayerPrefs.SetInt("ParkingPlace", 27);
            Levels();
        }
    }
    public void Level28()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 28)
        {
            PlayerPrefs.SetInt("ParkingPlace", 28);
            Levels();
        }
    }
    public void Level29()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 29)
        {
            PlayerPrefs.SetInt("ParkingPlace", 29);
            Levels();
        }
    }
    /// <summary>
    /// The last level: levelUpValueSet will not advance ParkingPlace past this value.
    /// </summary>
    public void Level30()
    {
        ClickSound();
        int lvl = PlayerPrefs.GetInt("unlockLevel");
        if (lvl >= 30)
        {
            PlayerPrefs.SetInt("ParkingPlace", 30);
            Levels();
        }
    }
    /// <summary>
    /// On page 0, this plays Panel_Left, moves to page 1 and enables Left. On page 1, it plays
    /// Panel_Left1, returns to page 0 and disables Right.
    /// </summary>
    public void Next()
    {
        ClickSound();
        if (PanelPage == 0)
        {
            Panel.Play("Panel_Left");
            PanelPage = 1;
            Left.interactable = true;
        }
        else
        {
            Panel.Play("Panel_Left1");
            PanelPage = 0;
            Right.interactable = false;
        }
    }
    /// <summary>
    /// On page 1, this plays Panel_Right1, returns to page 0 and disables Left. On page 0, it plays
    /// Panel_Right, moves to page 1 and enables Right.
    /// </summary>
    public void Previous()
    {
        ClickSound();
        if (PanelPage == 1)
        {
            Panel.Play("Panel_Right1");
            PanelPage = 0;
            Left.interactable = false;
        }
        else
        {
            Panel.Play("Panel_Right");
            PanelPage = 1;
            Right.interactable = true;
        }
    }
}
