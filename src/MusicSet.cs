/*
 * Keeps the music and sound toggles of the settings panel in step with PlayerPrefs and the scene's
 * audio sources. Start restores IsMusic and IsSound from the "IsMusic" and "IsSound" keys, where 0
 * or a missing key means false, and sets each icon and button sprite to match. MusicSetting and
 * SoundSetting each play the click source, flip their flag, swap the sprites, write 1 or 0 back,
 * and mute or unmute sources held in Vecter3Position.Instance.OBGmanager. StartPanel reads the
 * same keys at Awake, so both must keep 0 meaning unmuted.
 */
using UnityEngine;

//脚本放置在Music预制体上，有音乐设置 ，进行绑定UI
public class MusicSet : MonoBehaviour {

	//音乐
	public bool IsMusic; 

	//声音
	public bool IsSound;

	/// <summary>
	/// Icon whose sprite shows the music state; ButtonMusic's normalSprite changes together with
	/// it.
	/// </summary>
	public Transform SpritMusic;

	public Transform ButtonMusic;

	public Transform ButtonSound;

	public Transform SpritSound;



	// Use this for initialization

	void Start ()
	{
		///已经拥有该值
		if (PlayerPrefs.HasKey ("IsMusic")) {
			// A stored nonzero value means muted: IsMusic true pairs with the music source being
			// muted in MusicSetting.
			if (PlayerPrefs.GetInt ("IsMusic") == 0) {

				IsMusic = false;
				SpritMusic.GetComponent<UISprite> ().spriteName = "_0012_音量开";
				ButtonMusic.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";

			} else {

				SpritMusic.GetComponent<UISprite> ().spriteName = "_0011_音量关";
				ButtonMusic.GetComponent<UIButton> ().normalSprite = "_0019_按钮2";


				IsMusic = true;
			}
		} else {
		
			IsMusic = false;
			SpritMusic.GetComponent<UISprite> ().spriteName = "_0012_音量开";
			ButtonMusic.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";
		}
		//声音
		if (PlayerPrefs.HasKey ("IsSound")) {
			if (PlayerPrefs.GetInt ("IsSound") == 0) {

				IsSound = false;
				SpritSound.GetComponent<UISprite> ().spriteName = "_0010_声音开";
				ButtonSound.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";

			} else {

				IsSound = true;
				SpritSound.GetComponent<UISprite> ().spriteName = "_0009_声音关";
				ButtonSound.GetComponent<UIButton> ().normalSprite = "_0019_按钮2";
			}
		} else {

			IsSound = false;
			SpritSound.GetComponent<UISprite> ().spriteName = "_0010_声音开";
			ButtonSound.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";
		}
		}
	
		
	// Update is called once per frame
	void Update () {
		
	}

	//音乐设置

	public void MusicSetting()
	{
		Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
		// Example: with IsMusic true (music muted), this branch unmutes the source at index 5,
		// stores 0 and shows the first sprite pair.
		if (IsMusic) {
			Vecter3Position.Instance.OBGmanager [5].GetComponent<AudioSource> ().mute = false;
			IsMusic = false;
			SpritMusic.GetComponent<UISprite> ().spriteName = "_0012_音量开";
			ButtonMusic.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";
			PlayerPrefs.SetInt ("IsMusic", 0);
		} else {
			SpritMusic.GetComponent<UISprite> ().spriteName = "_0011_音量关";
			ButtonMusic.GetComponent<UIButton> ().normalSprite = "_0019_按钮2";
			IsMusic = true;
			PlayerPrefs.SetInt ("IsMusic", 1);
			Vecter3Position.Instance.OBGmanager [5].GetComponent<AudioSource> ().mute = true;
		
		}

	}

	//声音设置

	public void SoundSetting()
	{
		Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
		if (IsSound) {
			// Sound covers two sources, the click source at index 3 and the SpriteSeaMew child of
			// index 5; both are muted or unmuted together.
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().mute = false;
			Vecter3Position.Instance.OBGmanager [5].transform.Find("SpriteSeaMew").GetComponent<AudioSource> ().mute = false;
			IsSound = false;
			SpritSound.GetComponent<UISprite> ().spriteName = "_0010_声音开";
			ButtonSound.GetComponent<UIButton> ().normalSprite = "_0020_按钮1";
			PlayerPrefs.SetInt ("IsSound", 0);
		} else {
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().mute = true;
			Vecter3Position.Instance.OBGmanager [5].transform.Find("SpriteSeaMew").GetComponent<AudioSource> ().mute = true;
			IsSound = true;
			SpritSound.GetComponent<UISprite> ().spriteName = "_0009_声音关";
			ButtonSound.GetComponent<UIButton> ().normalSprite = "_0019_按钮2";
			PlayerPrefs.SetInt ("IsSound", 1);
		}
	
	}
}
