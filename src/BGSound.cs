/*
 * Holds the game's sounds on the object "forSound", which the Splash scene makes and every scene
 * reaches by name. The first copy is kept across scenes and a later one removes itself. Callers
 * check the music and effects settings before they call these methods.
 */
using UnityEngine;

public class BGSound : MonoBehaviour {

	public AudioSource BG;
	public AudioSource PlayAreaBG;
	public AudioSource Horn;
	public AudioSource BT;
	public AudioSource CP;
	public AudioSource Star;
	public AudioSource Coin;
	static BGSound kept;

	void Awake () {
		if (kept) {
			Destroy (gameObject);
			return;
		}
		kept = this;
		DontDestroyOnLoad (gameObject);
	}

	public void bgPlay () { BG.Play (); }
	public void bgStop () { BG.Stop (); }
	public void playAreaPlay () { PlayAreaBG.Play (); }
	public void playAreaStop () { PlayAreaBG.Stop (); }
	public void HornPlay () { Horn.Play (); }
	public void HornStop () { Horn.Stop (); }
	public void BTEffect () { BT.Play (); }
	public void CPPlay () { CP.Play (); }
	public void StarSoundPlay () { Star.Play (); }
}
