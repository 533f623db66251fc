/*
 * Loads the PlayArea scene in the background but holds its activation while a progress bar fills
 * by one percent every 0.1 seconds. After 100 ticks, about ten seconds, the scene is allowed to
 * activate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Image LevelSCR;
    private AsyncOperation ASY;
    private float COUNTER;
    void Start()
    {
        ASY = Application.LoadLevelAsync("PlayArea");
        ASY.allowSceneActivation = false;
        StartCoroutine("StartCounter");
        
    }

    IEnumerator StartCounter()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            COUNTER++;
            LevelSCR.fillAmount = COUNTER / 100;
            if (COUNTER >= 100.0f)
            {
                StopCoroutine("StartCounter");
                ASY.allowSceneActivation = true;
            }
        }
    }
}
