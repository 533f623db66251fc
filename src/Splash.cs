/*
 * Runs the main menu. On load it restores the music and sound-effect states and the chosen control
 * scheme from PlayerPrefs, then shows a banner ad. Music and effects each keep three keys: a
 * toggle flag (sound1 or sound2), an image flag (soundImage or soundImage1) that the restore
 * methods read, and allSound or allSound1, which marks that a restore is due. Each button first
 * plays a click through ClickSound. The scene needs objects named "forSound", which carries
 * BGSound, and "Add", which carries the ad script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

	public Canvas Controller;
	public Canvas Sound;
	public RawImage music_mid;
	public RawImage sound_mid;
	public RawImage music_on;
	public RawImage music_off;
	public RawImage sound_on;
	public RawImage sound_off;
	public RawImage[] Controllers;
	public Animation SettingAnim;
	public RawImage SettingImg;
	public Texture[] SettingT;
	// Use this for initialization
	void Start () {
		Controller.enabled = false;
		Sound.enabled = false;
		music_mid.enabled = true;
		sound_mid.enabled = true;
		music_on.enabled =true;
		music_off.enabled =false;
		sound_on.enabled =true;
		sound_off.enabled =false;
		int val = PlayerPrefs.GetInt("FCheck");
		// This runs on first launch only, because FCheck is unset and reads 0. The toggle fires
		// once and turns music off, since sound1 is also 0, and then the keys are reset to 0,
		// which leaves music saved as on. Setting FCheck to 50 skips this branch from then on.
		if (val == 0) {
			musicOnOff ();
			PlayerPrefs.SetInt("TotalRewards", 200);
			PlayerPrefs.SetInt("FCheck",50);
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
		int vol1 = PlayerPrefs.GetInt ("allSound");
		// Both branches of musicOnOff set allSound to 1, so after the first launch VolumeONOFF
		// always reapplies the saved music state.
		if (vol1 == 1) {
			VolumeONOFF ();
		}
		int val1 = PlayerPrefs.GetInt("FCheck1");
		if (val1 == 0) {
			musicOnOff1 ();
			PlayerPrefs.SetInt("FCheck1",50);
			PlayerPrefs.SetInt ("sound2", 0);
			PlayerPrefs.SetInt ("soundImage1", 0);
		}
		int vol2 = PlayerPrefs.GetInt ("allSound1");
		if (vol2 == 1) {
			VolumeONOFF1 ();
		}
		foreach (RawImage image in Controllers) {
			image.enabled = false;
		}
		// The click handlers give index 0 to steering, 1 to tilt, 2 to buttons and 3 to joystick,
		// so Controllers needs at least four entries in that order. An unset key selects 0.
		Controllers[PlayerPrefs.GetInt("Controller")].enabled = true;
		StartCoroutine ("DisplayAdds");
		// WaitForSeconds in DisplayAdds counts scaled time, so a time scale of 0 left over from an
		// earlier scene would stall the banner until this line resets it.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// This finds the "Add" object and shows the banner after 0.1 seconds of game time.
	/// </summary>
	IEnumerator DisplayAdds()
	{
		yield return new WaitForSeconds (0.1f);
		GameObject addObject = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript> ();
		addScript.ShowBannerAds ();
	}
	/// <summary>
	/// This flips sound1 between 0 (music on) and 1 (music off), copies the new value into
	/// soundImage and sets allSound. The click plays before the switch and depends only on the
	/// effects setting.
	/// </summary>
	public void musicOnOff()
	{
		ClickSound ();
		int val = PlayerPrefs.GetInt ("sound1");
		if (val == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.bgStop ();
			sound.playAreaStop ();
			music_on.enabled = false;
			music_off.enabled = true;
			music_mid.enabled = false;
			PlayerPrefs.SetInt ("sound1", 1);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 1);
		} else {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.bgPlay();
			sound.playAreaStop();
			music_on.enabled =true;
			music_off.enabled =false;
			music_mid.enabled = true;
			PlayerPrefs.SetInt ("sound1", 0);
			PlayerPrefs.SetInt ("allSound", 1);
			PlayerPrefs.SetInt ("soundImage", 0);
		}
	}
	
	/// <summary>
	/// This restores the music state without toggling it. A soundImage of 1 means off, and any
	/// other value, including an unset key, means on.
	/// </summary>
	public void VolumeONOFF()
	{
		int val = PlayerPrefs.GetInt("soundImage");
		if (val != 1) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.bgPlay ();
			sound.playAreaStop ();
			music_on.enabled =true;
			music_off.enabled =false;
			music_mid.enabled = true;
		} else {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.bgStop ();
			sound.playAreaStop ();
			music_on.enabled = false;
			music_off.enabled = true;
			music_mid.enabled = false;
		}
	}
	
	/// <summary>
	/// This follows the same scheme as musicOnOff, using sound2, soundImage1 and allSound1. Both
	/// branches only stop the horn, because clicks are gated by sound2 inside ClickSound.
	/// </summary>
	public void musicOnOff1()
	{
		ClickSound ();
		int val = PlayerPrefs.GetInt ("sound2");
		if (val == 0) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.HornStop ();
			sound_on.enabled = false;
			sound_off.enabled = true;
			sound_mid.enabled = false;
			PlayerPrefs.SetInt ("sound2", 1);
			PlayerPrefs.SetInt ("allSound1", 1);
			PlayerPrefs.SetInt ("soundImage1", 1);
		} else {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.HornStop ();
			sound_on.enabled =true;
			sound_off.enabled =false;
			sound_mid.enabled =true;
			PlayerPrefs.SetInt ("sound2", 0);
			PlayerPrefs.SetInt ("allSound1", 1);
			PlayerPrefs.SetInt ("soundImage1", 0);
		}
	}
	
	/// <summary>
	/// This only updates the icons from soundImage1, since the effects state takes hold through
	/// ClickSound reading sound2 on every click.
	/// </summary>
	public void VolumeONOFF1()
	{
		int val = PlayerPrefs.GetInt("soundImage1");
		if (val != 1) {
			sound_on.enabled =true;
			sound_off.enabled =false;
			sound_mid.enabled =true;
		} else {
			sound_on.enabled =false;
			sound_off.enabled =true;
			sound_mid.enabled =false;
		}
	}
	
	/// <summary>
	/// A sound2 value of 1 mutes the click, and any other value plays it, whatever the music
	/// setting is.
	/// </summary>
	void ClickSound()
	{
		int val = PlayerPrefs.GetInt("sound2");
		if (val != 1) {
			GameObject soundObject = GameObject.Find ("forSound");
			BGSound sound = soundObject.GetComponent<BGSound> ();
			sound.BTEffect ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Play()
	{
		ClickSound ();
		Application.LoadLevel ("ChooseBus");
	}
	public void SoundClose()
	{
		ClickSound ();
		Sound.enabled = false;
	}
	public void SoundClick()
	{
		ClickSound ();
		Sound.enabled = true;
	}
	public void Exit()
	{
		ClickSound ();
		Application.Quit ();
	}
	public void MoreGame()
	{
		ClickSound ();
		GameObject addObject = GameObject.Find("Add");
		GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
		addScript.MoreGamesLink ();
	}
	public void RateUS()
	{
		ClickSound ();
		GameObject addObject = GameObject.Find("Add");
		GoogleMobileAdsDemoScript addScript = addObject.GetComponent<GoogleMobileAdsDemoScript>();
		addScript.RateUsLink ();
	}
	public void ControllerClick()
	{
		ClickSound ();
		Controller.enabled = true;
	}
	public void CloseControllerClick()
	{
		ClickSound ();
		Controller.enabled = false;
	}
	public void SettingClick()
	{
		ClickSound ();
		// The current texture holds the panel state: SettingT[0] means closed, and any other
		// texture is treated as open and closes the panel.
		if (SettingImg.texture == SettingT [0]) {
			SettingImg.texture = SettingT[1];
			SettingAnim.Play("Setting_Open");
		} else {
			SettingImg.texture = SettingT[0];
			SettingAnim.Play("Setting_Close");
		}

	}
	/// <summary>
	/// Each scheme handler saves its index and then redraws the icons by hiding them all and
	/// showing the saved one.
	/// </summary>
	public void SteeringClick()
	{
		ClickSound ();
		PlayerPrefs.SetInt("Controller",0);
		foreach (RawImage image in Controllers) {
			image.enabled = false;
		}
		Controllers[PlayerPrefs.GetInt("Controller")].enabled = true;
	}	
	public void ButtonClick()
	{
		ClickSound ();
		PlayerPrefs.SetInt("Controller", 2);
		foreach (RawImage image in Controllers) {
			image.enabled = false;
		}
		Controllers[PlayerPrefs.GetInt("Controller")].enabled = true;
	}	
	public void TiltClick()
	{
		ClickSound ();
		PlayerPrefs.SetInt("Controller", 1);
		foreach (RawImage image in Controllers) {
			image.enabled = false;
		}
		Controllers[PlayerPrefs.GetInt("Controller")].enabled = true;
	}	
	public void JoystickClick()
	{
		ClickSound ();
		PlayerPrefs.SetInt("Controller", 3);
		foreach (RawImage image in Controllers) {
			image.enabled = false;
		}
		Controllers[PlayerPrefs.GetInt("Controller")].enabled = true;
	}
	public void PrivacyPolicyClick()
	{
		Application.OpenURL ("http://games.example/privacy_policy.php");
	}
	
}
