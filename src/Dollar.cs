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
        int ran = PlayerPrefs.GetInt("DollarAnim");
        string ranstring = string.Empty + ran;
        GetComponent<Animation>().Play("Dollar" + ranstring);
        StartCoroutine("After");
    }
    IEnumerator After()
    {
        yield return new WaitForSeconds(1.0f);
        Destroy(this.gameObject);
    }
}
