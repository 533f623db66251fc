/*
 * Attaches itself to the selected bus, fixes its rotation, and plays the Dollar clip numbered by
 * SadAnim, then destroys itself one second later.
 */
using UnityEngine;
using System.Collections;

public class Sad : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject camera = GameObject.Find ("MainCamera");
		CarCamera script = camera.GetComponent<CarCamera>();
		transform.parent = script.UserBus[PlayerPrefs.GetInt("UserBus")].transform;
		transform.localRotation = Quaternion.Euler(new Vector3(90,180, 0));
		// SadAnim 2 gives the clip "Dollar2", and an unset key gives "Dollar0".
		GetComponent<Animation>().Play ("Dollar" + PlayerPrefs.GetInt("SadAnim"));
		StartCoroutine ("After");
	}
	
	IEnumerator After()
	{
		yield return new WaitForSeconds (1);
		Destroy (this.gameObject);
	}
}
