/*
 * Attaches a short-lived effect to the bus chosen by UserBus and plays the animation named Dollar
 * plus the HappyAnim value, for example Dollar1. The object is destroyed one second later.
 */
using System.Collections;
using UnityEngine;

public class Happy : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        GameObject FindMe = GameObject.Find("MainCamera");
        CarCamera car = FindMe.GetComponent<CarCamera>();
        transform.parent = car.UserBus[PlayerPrefs.GetInt("UserBus")].transform;
        transform.localRotation = Quaternion.Euler(90, 180, 0);
        GetComponent<Animation>().Play("Dollar" + PlayerPrefs.GetInt("HappyAnim"));
        StartCoroutine("After");
    }
    IEnumerator After()
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(this.gameObject);
    }
}
