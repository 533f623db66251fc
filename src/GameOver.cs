/*
 * Runs the level-complete sequence. StartMethod must be called first, because it caches the
 * ParkingPlace index and sets the star time budget from PlayArea.TimeS. gameover then saves the
 * best reward and star rating for that place, shows the completion canvas and an interstitial, and
 * starts two coroutines. When both coroutines set their finish flags, Update freezes the camera
 * and pauses the game.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public Text Reward;
    public Canvas levelcompleted;
    private int scoresecond;
    public RawImage stars;
    public Texture[] starsT;
    private int starscore;
    private int scoreH;
    private int pp;
    /// <summary>
    /// done[0] is set by StarImages and done[1] by ScoreTimer; Update pauses only after both are
    /// set.
    /// </summary>
    bool[] done = new bool[5];

    public void StartMethod()
    {
        pp = PlayerPrefs.GetInt("ParkingPlace");
        GameObject FindMe = GameObject.Find("MainCamera");
        PlayArea pa = FindMe.GetComponent<PlayArea>();
        // The time budget is fixed at start as the TimeS value at that moment plus 75.
        starscore = pa.TimeS + 75;
        levelcompleted.enabled = false;
        done[0] = false;
        done[1] = false;
    }
    void Update()
    {
        if (done[0] && done[1])
        {
            GetComponent<CarCamera>().enabled = false;
            Time.timeScale = 0;
        }
    }
    public void gameover()
    {
            GameObject FindMe = GameObject.Find("MainCamera");
            PlayArea pa = FindMe.GetComponent<PlayArea>();
            pa.levelUpValueSet();
            scoresecond = pa.TimeS;
            string st = string.Empty + pp;
            scoreH = PlayerPrefs.GetInt("DollarReward");
        // The Reward and StarScore keys are suffixed with the parking place number, so each place
        // keeps its own best values, and the stored values only ever rise.
        if (scoreH > PlayerPrefs.GetInt("Reward" + st))
            {
                PlayerPrefs.SetInt("Reward" + st, scoreH);
            }

            // Uses integer division. Example: a starscore of 100 gives half 50 and Halfhalf 25, so
            // finishing with TimeS at most 50 earns three stars, at most 75 earns two, and
            // anything higher earns one.
            int half = starscore / 2;
            int Halfhalf = half / 2;
            //Stars
            if (scoresecond <= half)
            {
                if (PlayerPrefs.GetInt("StarScore" + st) < 3)
                {
                    PlayerPrefs.SetInt("StarScore" + st, 3);
                }
                // Stars holds this run's rating, separate from the per-place best, and StarImages
                // reads it.
                PlayerPrefs.SetInt("Stars", 3);
            }
            else if (scoresecond <= (half + Halfhalf))
            {
                if (PlayerPrefs.GetInt("StarScore" + st) < 2)
                {
                    PlayerPrefs.SetInt("StarScore" + st, 2);
                }
                PlayerPrefs.SetInt("Stars", 2);
            }
            else
            {
                if (PlayerPrefs.GetInt("StarScore" + st) < 1)
                {
                    PlayerPrefs.SetInt("StarScore" + st, 1);
                }
                PlayerPrefs.SetInt("Stars", 1);
            }
        //Stars
            GetComponent<CarCamera>().height = 8;
            GetComponent<CarCamera>().speed = 0.02f;
            StartCoroutine("StarImages");
            StartCoroutine("ScoreTimer");
            levelcompleted.GetComponentInChildren<Animation>().Play();
            levelcompleted.enabled = true;
            GameObject FP = GameObject.Find("Add");
            GoogleMobileAdsDemoScript AP = FP.GetComponent<GoogleMobileAdsDemoScript>();
            AP.Show_I();
            GameObject FS = GameObject.Find("forSound");
            BGSound BS = FS.GetComponent<BGSound>();
            BS.bgStop();
            BS.playAreaStop();
            BS.HornStop();
    }
    IEnumerator StarImages()
    {
        int star = PlayerPrefs.GetInt("Stars");
        for (int i = 0; i < star; i++)
        {
            stars.texture = starsT[i];
            if (PlayerPrefs.GetInt("soundImage") != 1)
            {
                GameObject FS = GameObject.Find("forSound");
                BGSound BS = FS.GetComponent<BGSound>();
                BS.StarSoundPlay();
            }
            yield return new WaitForSeconds(0.7f);
        }
        yield return new WaitForSeconds(2.0f);
        done[0] = true;
        StopCoroutine("StarImages");
    }
    IEnumerator ScoreTimer()
    {
        // Counts up in steps of 213, the loop's ++ plus 212. A reward of 500 shows 0, 213 and 426,
        // then the exact 500 after the loop. A negative reward skips the loop.
        for (int i = 0; i <= scoreH; i++)
        {
            yield return new WaitForSeconds(0.01f);
            Reward.text = i.ToString();
            i += 212;
        }
        Reward.text = scoreH.ToString();
        done[1] = true;
        StopCoroutine("ScoreTimer");
    }
}
