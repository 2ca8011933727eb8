/*
 * Shows a reward of GoldNum times 80 diamonds, for example 240 when GoldNum is 3. Closing credits
 * that amount and saves. Both buttons stamp the current time under "timeGoldVideo".
 */
using UnityEngine;

public class GoldAward : MonoBehaviour {

	// Use this for initialization
	void Start () {

		transform.Find ("SpriteGold/LabelGlod").GetComponent<UILabel> ().text = (TimeDate.Instance.GoldNum*80).ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ButtonEventClose()
	{
		Vecter3Position.Instance.DiamondNum += TimeDate.Instance.GoldNum * 80;
		Vecter3Position.Instance.PlayerPrefsEvent();
		System.DateTime timeDateVideo = System.DateTime.Now;

		// Stored as ToFileTime text, the same form StartPanel parses back with
		// DateTime.FromFileTime for its own keys.
		PlayerPrefs.SetString("timeGoldVideo",timeDateVideo.ToFileTime().ToString());
		gameObject.SetActive (false);
	}
	public void ButtonEventVideo()
	{
		GameBridge.Instance.VideoType = "VideoGold";
		GameBridge.Instance.OnClickPlayVedio();


		System.DateTime timeDateVideo = System.DateTime.Now;

		PlayerPrefs.SetString("timeGoldVideo",timeDateVideo.ToFileTime().ToString());
	}
}
