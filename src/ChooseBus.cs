/*
 * Drives the bus selection screen. The three bus objects in car are shown one at a time, and the
 * index of the visible one is saved to PlayerPrefs as UserBus. Buses 1 and 2 stay locked until
 * they are bought with TotalRewards, and the lock canvas both shows the price and blocks starting
 * the level. Free coins are requested through a rewarded ad on the Add object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChooseBus : MonoBehaviour
{
    /// <summary>
    /// Must hold at least three buses, because next and Previous index 0 to 2 directly.
    /// </summary>
    public GameObject[] car;
    public Canvas LockAlert;
    public Text TotalReward;
    public Text BuyMoney;
    /// <summary>
    /// Prices are indexed by bus number minus one: entry 0 is for bus 1 (UnlockBus_2) and entry 1
    /// is for bus 2 (UnlockBus_3). Bus 0 has no price.
    /// </summary>
    public int[] BuyMoneyforBus;
    public Button FreeCoin;
    void Start()
    {
        // Each visit starts on bus 0. The time scale is restored to 1 because gameplay pauses by
        // setting it to zero.
        PlayerPrefs.SetInt("UserBus", 0);
        car[0].SetActive(true);
        car[1].SetActive(false);
        car[2].SetActive(false);
        LockAlert.enabled = false;
        TotalReward.text = PlayerPrefs.GetInt("TotalRewards").ToString();
        Time.timeScale = 1f;
    }

    
    void Update()
    {
        // Refreshed every frame, so changes to TotalRewards made elsewhere appear without a manual
        // update.
        TotalReward.text = PlayerPrefs.GetInt("TotalRewards").ToString();
    }

    void BTSound()
    {
		// Button clicks are silent when sound1 is non-zero.
		int musicOff = PlayerPrefs.GetInt("sound1");
		if (musicOff == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.BTEffect ();
		}
    }
    public void next()
    {
        BTSound();
        // Cycles 0 to 1 to 2 and back to 0. The else-if chain moves only one step per click.
        if (car[0].activeSelf)
        {
            car[0].SetActive(false);
            car[1].SetActive(true);
            car[2].SetActive(false);
            PlayerPrefs.SetInt("UserBus", 1);
            if (PlayerPrefs.GetInt("UnlockBus_2") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
                BuyMoney.text = BuyMoneyforBus[0].ToString();
            }
        }
        else if (car[1].activeSelf)
        {
            car[1].SetActive(false);
            car[0].SetActive(false);
            car[2].SetActive(true);
            PlayerPrefs.SetInt("UserBus", 2);
            if (PlayerPrefs.GetInt("UnlockBus_3") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
                BuyMoney.text = BuyMoneyforBus[1].ToString();
            }
        }
        else if (car[2].activeSelf)
        {
            car[1].SetActive(false);
            car[0].SetActive(true);
            car[2].SetActive(false);
            PlayerPrefs.SetInt("UserBus", 0);
            LockAlert.enabled = false;
        }
    }
    public void Previous()
    {
        BTSound();
        // Cycles the other way, 0 to 2 to 1 to 0, with the same lock checks.
        if (car[0].activeSelf)
        {
            car[0].SetActive(false);
            car[2].SetActive(true);
            car[1].SetActive(false);
            PlayerPrefs.SetInt("UserBus", 2);
            if (PlayerPrefs.GetInt("UnlockBus_3") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
                BuyMoney.text = BuyMoneyforBus[1].ToString();
            }
        }
        else if (car[2].activeSelf)
        {
            car[2].SetActive(false);
            car[0].SetActive(false);
            car[1].SetActive(true);
            PlayerPrefs.SetInt("UserBus", 1);
            if (PlayerPrefs.GetInt("UnlockBus_2") == 1)
            {
                LockAlert.enabled = false;
            }
            else
            {
                LockAlert.enabled = true;
                BuyMoney.text = BuyMoneyforBus[0].ToString();
            }
        }
        else if (car[1].activeSelf)
        {
            car[1].SetActive(false);
            car[0].SetActive(true);
            car[2].SetActive(false);
            PlayerPrefs.SetInt("UserBus", 0);
            LockAlert.enabled = false;
        }
    }
    public void Lestgo()
    {
        // A visible lock means the shown bus is not owned, so the level cannot start with it.
        if(LockAlert.enabled)
        {
            return;
        }
        PlayerPrefs.SetInt("SelectLevel", 1);
        BTSound();
        Application.LoadLevel("Loading");
    }
    public void BackScene()
    {
        BTSound();
        Application.LoadLevel("Splash");
    }
    public void LockClick()
    {
        BTSound();
        int user = PlayerPrefs.GetInt("UserBus");
        int reward = PlayerPrefs.GetInt("TotalRewards");
        // Bus 0 needs no purchase, so a UserBus of 0 does nothing here.
        if(user == 1)
        {
            // A purchase needs strictly more than the price. With a price of 500, a balance of 500
            // is refused and a balance of 501 leaves 1.
            if(reward > BuyMoneyforBus[0])
            {
                reward -= BuyMoneyforBus[0];
                PlayerPrefs.SetInt("TotalRewards", reward);
                PlayerPrefs.SetInt("UnlockBus_2", 1);
                LockAlert.enabled = false;
                TotalReward.text = PlayerPrefs.GetInt("TotalRewards").ToString();
            }
        }else if (user == 2)
        {
            if (reward > BuyMoneyforBus[1])
            {
                reward -= BuyMoneyforBus[1];
                PlayerPrefs.SetInt("TotalRewards", reward);
                PlayerPrefs.SetInt("UnlockBus_3", 1);
                LockAlert.enabled = false;
                TotalReward.text = PlayerPrefs.GetInt("TotalRewards").ToString();
            }
        }
    }

    public void FreeCoinClick()
    {
        BTSound();
        // The button stays disabled for five seconds through EnableFreeCoin, so repeated taps in
        // that window are ignored.
        FreeCoin.interactable = false;
        StartCoroutine("EnableFreeCoin");
        PlayerPrefs.SetInt("FreeCoin", 1);
        GameObject FP = GameObject.Find("Add");
        GoogleMobileAdsDemoScript AP = FP.GetComponent<GoogleMobileAdsDemoScript>();
        AP.Show_R();
    }
    IEnumerator EnableFreeCoin()
    {
        yield return new WaitForSeconds(5.0f);
        FreeCoin.interactable = true;
        StopCoroutine("EnableFreeCoin");
    }
}
