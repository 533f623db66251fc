/*
 * Attaches a short-lived effect to the bus chosen by UserBus and plays the animation named Dollar
 * plus the DollarAnim value, such as Dollar2. The object is destroyed after one second.
 */
using System.Collections;
using UnityEngine;

public class Dollar : MonoBehaviour
{
    void Start()
    {
        GameObject FindMe = GameObject.Find("MainCamera");
        CarCamera car = FindMe.GetComponent<CarCamera>();
        transform.parent = car.UserBus[PlayerPrefs.GetInt("UserBus")].transform;
        transform.localRotation = Quaternion.Euler(90, 180, 0);
        GetComponent<Animation>().Play("Dollar" + PlayerPrefs.GetInt("DollarAnim"));
        StartCoroutine("After");
    }
    IEnumerator After()
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(this.gameObject);
    }
}
