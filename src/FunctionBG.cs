/*
 * Drives the function panel's background. ToggleChange swaps each tab's sprite as its NGUI toggle
 * flips. ColseEvent closes the panel in timed steps: it first clears StartPanel.IsRotation so the
 * player model turns back. After 0.2 s it sets the main camera's Intnum to 2 and reverses this
 * object's scale and position tweens, and after 0.5 s it re-enables the start button.
 */
using UnityEngine;


//脚本在Function预制体上，后面的背景，进行绑定UI有升级，皮肤，商店，音乐

public class FunctionBG : MonoBehaviour {

	/// <summary>
	/// Cached in Start and used by ColseBGEvent, so this object must carry both a TweenScale and a
	/// TweenPosition.
	/// </summary>
	private TweenScale ts;
	private TweenPosition tp;

	// Use this for initialization
	void Start () {

		ts = GetComponent<TweenScale> ();
		tp = GetComponent<TweenPosition> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void ToggleChange(UIToggle toggle)
	{
		// Matched on the toggle's GameObject name; a name outside the four cases changes nothing
		// and plays no click. Each case shows one sprite while checked and its paired sprite while
		// unchecked.
		switch (toggle.name) {
		case "SpriteUpGrade":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			if (toggle.value) {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-工具-大";
			} else {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-工具-小";

			}
			break;
		case "SpriteSKin":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			if (toggle.value) {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-皮肤-大";
			} else {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-皮肤-小";

			}
			break;
		case "SpriteShop":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			if (toggle.value) {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-商店-大";
			} else {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-商店-小";

			}
			break;
		case "SpriteMusic":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			if (toggle.value) {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-设置-大";
			} else {

				toggle.transform.GetComponent<UISprite> ().spriteName = "页签-设置-小";

			}
			break;
		}

	}

	public void ColseEvent()
	{
		Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
		Vecter3Position.Instance.OBGmanager [5].GetComponent<StartPanel> ().IsRotation = false;
		// Invoke calls by method name, so renaming ColseBGEvent or ButtonEventShow silently stops
		// these delayed steps.
		Invoke ("ColseBGEvent",0.2f);
		Invoke ("ButtonEventShow",0.5f);
	}
	public void ColseBGEvent()
	{
		Vecter3Position.Instance.OBGmanager [1].transform.Find ("Main Camera").GetComponent<StartCamera> ().Intnum = 2;
		ts.PlayReverse ();
		tp.PlayReverse ();
	}
	private void ButtonEventShow()
	{
		Vecter3Position.Instance.OBGmanager [5].transform.Find ("ButtonStart").gameObject.SetActive (true);
	}
	}
