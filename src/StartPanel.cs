/*
 * Runs the start menu. Awake builds the selected player model, loads the saved distance, score and
 * diamonds into labels and Vecter3Position, restores the two countdowns and the mute states, and
 * may show the gold award. Start reads the diamond label to decide whether to open the function
 * panel with the camera moved in, or to show the start button instead. Each frame, Update ticks
 * the video and prize countdowns and turns the player model toward IsRotation's target.
 * ButtonEvent routes UI clicks by GameObject name to the panel actions.
 */
using System;
using UnityEngine;

public class StartPanel : MonoBehaviour {

	/// <summary>
	/// Moment the video countdown began; persisted under "timeDateVideo" as ToFileTime text.
	/// </summary>
	private DateTime timeDateVideo = new DateTime();
	private TimeSpan timeVideoCountdown = new TimeSpan ();

	/// <summary>
	/// Remaining time shown on videoTime; Seconds is a float so it can count down by
	/// Time.deltaTime.
	/// </summary>
	private int Hours;
	private int Minutes;
	private float Seconds;
	public UILabel videoTime;
	/// <summary>
	/// True while the video countdown runs; clicks on SpriteVideo are ignored until it ends.
	/// </summary>
	private bool IsVideo; 

	private DateTime timeDatePrize = new DateTime();
	private TimeSpan timePrizeCountdown = new TimeSpan ();

	private int HoursPrize;
	private int MinutesPrize;
	private float SecondsPrize;
	public UILabel PrizeTime;
	/// <summary>
	/// Shown only while the prize is available, that is, whenever IsPrize is false.
	/// </summary>
	public Transform SpriteShow;
	private bool IsPrize;

	public Transform SpriteSiknShow;


	public UILabel DistanceText;

	public UILabel ScoreText;

	public UILabel DiamondText;

	private GameObject Obj;

	/// <summary>
	/// Set here and cleared by FunctionBG.ColseEvent; true turns the player model to yaw 0, false
	/// turns it back to yaw 180.
	/// </summary>
	public bool IsRotation;

	private Quaternion targetAngels;

	void Awake()
	{
		// Must run first: it replaces OBGmanager[0] with the new player model that
		// PlayerRotateEvent and the ButtonStart case use.
		CreatPlayerEvent ();

		// Fills DiamondText before Start parses it with int.Parse; Awake always runs before Start.
		CompareEvent ();

		QualitySettings.shadowDistance = 20;

		PlayerPrefsEvent ();

		// GoldNumFirst is set to 1 on both branches, so once it is 1 the award panel stays hidden
		// on later Awake calls.
		if (TimeDate.Instance.GoldNum > 0 && TimeDate.Instance.GoldNumFirst == 0) {
		
			transform.Find ("SpriteGoldAward").gameObject.SetActive (true);
			TimeDate.Instance.GoldNumFirst = 1;

		} else {
			TimeDate.Instance.GoldNumFirst = 1;
			transform.Find ("SpriteGoldAward").gameObject.SetActive (false);


		}
	}
	// Use this for initialization
	void Start ()
	{
		// Each cost is the level squared times 100, so UpSpeed 3 costs 900. Reaching any one of
		// the three costs opens the function panel with the camera moved in.
		if (int.Parse (DiamondText.text) >= GameDate.Instance.UpSpeed * GameDate.Instance.UpSpeed * 100 || int.Parse (DiamondText.text) >= GameDate.Instance.UpSpeedUp * GameDate.Instance.UpSpeedUp * 100 || int.Parse (DiamondText.text) >= GameDate.Instance.UpScore * GameDate.Instance.UpScore * 100) {
			transform.Find ("ButtonStart").gameObject.SetActive (false);
			transform.Find ("SpriteFunction/Sprite").gameObject.SetActive (true);
			transform.Find ("SpriteFunction/SpriteBG").gameObject.SetActive (true);
			Vecter3Position.Instance.OBGmanager [1].transform.Find ("Main Camera").GetComponent<StartCamera> ().Intnum = 1;
			IsRotation = true;
		} else {

			transform.Find ("SpriteFunction/Sprite").gameObject.SetActive (false);
			Vecter3Position.Instance.OBGmanager [1].transform.Find ("Main Camera").GetComponent<StartCamera> ().Intnum = 2;
			IsRotation = false;
			// Invoked by name, delaying the start button by 0.2 s while the camera slides back.
			Invoke ("ButtonEventShow",0.2f);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		VideoTimeEvent ();

		PrizeTimeEvent ();

		PlayerRotateEvent ();

		// Hides the function badge only when diamonds are at or below every cost.
		if (int.Parse (DiamondText.text) <= GameDate.Instance.UpSpeed * GameDate.Instance.UpSpeed * 100 && int.Parse (DiamondText.text) <= GameDate.Instance.UpSpeedUp * GameDate.Instance.UpSpeedUp * 100 && int.Parse (DiamondText.text) <= GameDate.Instance.UpScore * GameDate.Instance.UpScore * 100) {
			transform.Find ("SpriteFunction/Sprite").gameObject.SetActive (false);
		}
	}

	public void ButtonEvent(GameObject OBG)
	{
		ButtonClick(OBG);

	}
	private void ButtonClick(GameObject obj)
	{
		// Dispatches by the clicked object's name; ButtonQuit, SpriteMusic and unknown names do
		// nothing here.
		switch (obj.name)
		{
		case "SpriteVideo":
			if (!IsVideo) {
			
				VideoEvent ();

			}
			break;
		case "SpritePrize":
			if (!IsPrize) {

				PrizeEvent ();
			}
			break;
		case "SpriteSKin":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			SkinEvent ();
			break;
		case "ButtonStart":

				// Snaps the model to yaw 180 at once, because PlayerRotateEvent stops running once
				// this panel is deactivated below.
				Vecter3Position.Instance.OBGmanager [0].transform.Find("qsy01").localRotation = Quaternion.Euler(new Vector3 (0, 180, 0));
				Vecter3Position.Instance.OBGmanager [7].gameObject.SetActive(true);
				Vecter3Position.Instance.OBGmanager [0].GetComponent<PlayerFlay> ().InitStartEvent ();
				GameBridge.Instance.OnClickShowBanner ();
				this.gameObject.SetActive (false);

			break;
		case "ButtonQuit":
			break;
		case "SpriteShop":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			ShopEvent (obj);
			break;

		case "SpriteFunction":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			// Opens the background and sets IsRotation so the model turns toward yaw 0;
			// FunctionBG.ColseEvent undoes these steps.
			obj.transform.Find ("SpriteBG").gameObject.SetActive (true);
			transform.Find ("ButtonStart").gameObject.SetActive (false);
			Vecter3Position.Instance.OBGmanager [1].transform.Find ("Main Camera").GetComponent<StartCamera> ().Intnum = 1;
			IsRotation = true;
			obj.transform.Find ("SpriteBG").GetComponent<TweenScale> ().PlayForward();
			obj.transform.Find ("SpriteBG").GetComponent<TweenPosition> ().PlayForward();

			break;

		case "SpriteUpGrade":
			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().Play();
			UpGradeEvent (obj);
			break;
		case "SpriteMusic":
			
			break;

		case "SpriteClose":

			// Closes whichever popup holds the clicked SpriteClose by deactivating its parent.
			obj.transform.parent.gameObject.SetActive (false);
			break;
		}
	}
	//储存数据
	private void PlayerPrefsEvent()
	{
		// 广告
		if (PlayerPrefs.HasKey ("timeDateVideo")) {
		

			// The stored text is a Windows file time from ToFileTime; Int64.Parse throws if the
			// key holds anything else.
			timeDateVideo = DateTime.FromFileTime(Int64.Parse(PlayerPrefs.GetString("timeDateVideo")));

			timeVideoCountdown = DateTime.Now - timeDateVideo;

			// The cooldown is 4 hours, and the remaining time is 3:59:59 minus the elapsed parts.
			// Elapsed 1:20:30 gives Hours 2, Minutes 39 and Seconds 29.
			if (timeVideoCountdown.TotalHours >= 4) {
				IsVideo = false;
			} else {
			
				IsVideo = true;

				Hours = 3 - timeVideoCountdown.Hours;
				Minutes = 59 - timeVideoCountdown.Minutes;
				Seconds = 59 - timeVideoCountdown.Seconds;

			}

		
		} else {

			IsVideo = false;
		}
		//惊喜大礼包
		if (PlayerPrefs.HasKey ("timeDatePrize")) {

			
			timeDatePrize = DateTime.FromFileTime(Int64.Parse(PlayerPrefs.GetString("timeDatePrize")));

			timePrizeCountdown = DateTime.Now - timeDatePrize;

			// Same 4-hour rule as the video; SpriteShow marks the prize as available.
			if (timePrizeCountdown.TotalHours >= 4) {
				SpriteShow.gameObject.SetActive (true);
				IsPrize = false;
			} else {
				SpriteShow.gameObject.SetActive (false);
				IsPrize = true;

				HoursPrize = 3 - timePrizeCountdown.Hours;
				MinutesPrize = 59 - timePrizeCountdown.Minutes;
				SecondsPrize = 59 - timePrizeCountdown.Seconds;

			}


		} else {
			SpriteShow.gameObject.SetActive (true);
			IsPrize = false;
		}
		//音乐
		if (PlayerPrefs.HasKey ("IsMusic")) {
			// Same keys and meaning as MusicSet: 0 or a missing key unmutes, any other value
			// mutes.
			if (PlayerPrefs.GetInt ("IsMusic") == 0) {
			
				Vecter3Position.Instance.OBGmanager [5].GetComponent<AudioSource> ().mute = false;

			} else {
			
				Vecter3Position.Instance.OBGmanager [5].GetComponent<AudioSource> ().mute = true;
			}
		} else {
		
			Vecter3Position.Instance.OBGmanager [5].GetComponent<AudioSource> ().mute = false;

		}
		//声音
		if (PlayerPrefs.HasKey ("IsSound")) {
			if (PlayerPrefs.GetInt ("IsSound") == 0) {

				Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().mute = false;
				Vecter3Position.Instance.OBGmanager [5].transform.Find ("SpriteSeaMew").GetComponent<AudioSource> ().mute = false;

			} else {

				Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().mute = true;
				Vecter3Position.Instance.OBGmanager [5].transform.Find ("SpriteSeaMew").GetComponent<AudioSource> ().mute = true;
			}
		} else {

			Vecter3Position.Instance.OBGmanager [3].GetComponent<AudioSource> ().mute = false;
			Vecter3Position.Instance.OBGmanager [5].transform.Find ("SpriteSeaMew").GetComponent<AudioSource> ().mute = false;


		}
	}


	//广告video
	private void VideoEvent()
	{
		// Only starts the cooldown and saves its start time; the label then counts down from
		// 3:59:59 in VideoTimeEvent.
		timeDateVideo = DateTime.Now;

		PlayerPrefs.SetString("timeDateVideo",timeDateVideo.ToFileTime().ToString());

		IsVideo = true;

		Hours = 3;
		Minutes = 59;
		Seconds = 59f;
	}

	private void VideoTimeEvent()
	{
		if (!IsVideo) {

			videoTime.text = "4:00:00";
		} else {
		
			// Counts Seconds down by frame time. When it drops below 0, a minute is taken and
			// Seconds resets to 59, and Hours going below 0 ends the countdown. Fields are not
			// zero-padded, so 0 hours, 2 minutes and 7 seconds reads "0:2:7".
			if (Seconds >= 0) {

				Seconds -= Time.deltaTime;

			} else {
			
				Minutes--;

				Seconds = 59f;
				if (Minutes < 0) {
				
					Minutes = 59;
					Hours--;
					if (Hours < 0) {

						IsVideo = false;


					}
				}
			}
			videoTime.text = Hours + ":" + Minutes+ ":" + (int)Seconds;
		}
	}
	//惊喜大礼包
	private void PrizeEvent()
	{
		timeDatePrize = DateTime.Now;

		// Persisted so PlayerPrefsEvent can resume the remaining time on the next Awake.
		PlayerPrefs.SetString("timeDatePrize",timeDatePrize.ToFileTime().ToString());

		IsPrize = true;

		SpriteShow.gameObject.SetActive (false);

		HoursPrize = 3;
		MinutesPrize = 59;
		SecondsPrize = 59f;
	}
	private void PrizeTimeEvent()
	{
		if (!IsPrize) {

			PrizeTime.text = "4:00:00";

		} else {

			if (SecondsPrize >= 0) {

				SecondsPrize -= Time.deltaTime;

			} else {

				MinutesPrize--;

				SecondsPrize = 59f;
				if (MinutesPrize < 0) {

					MinutesPrize = 59;
					HoursPrize--;
					if (HoursPrize < 0) {

						IsPrize = false;

						// Countdown over: the prize can be claimed again and its marker reappears.
						SpriteShow.gameObject.SetActive (true);


					}
				}
			}
			PrizeTime.text = HoursPrize + ":" + MinutesPrize+ ":" + (int)SecondsPrize;
		}
	}
	//皮肤
	private void SkinEvent()
	{
		// Reset before PlayForward so the slide-in replays from its start on every open.
		SpriteSiknShow.GetComponent<TweenPosition>().ResetToBeginning ();
		SpriteSiknShow.GetComponent<TweenPosition>().PlayForward ();
		SpriteSiknShow.gameObject.SetActive (true);

	}
	//商店
	private void ShopEvent(GameObject obj)
	{
		obj.transform.Find ("SpriteShopShow").GetComponent<TweenPosition>().ResetToBeginning ();
		obj.transform.Find ("SpriteShopShow").GetComponent<TweenPosition>().PlayForward();
		obj.transform.Find ("SpriteShopShow").gameObject.SetActive(true);
	}
	//升级
	private void UpGradeEvent(GameObject obj)
	{
		obj.transform.Find ("SpriteUpGradeShow").GetComponent<TweenPosition>().ResetToBeginning ();
		obj.transform.Find ("SpriteUpGradeShow").GetComponent<TweenPosition>().PlayForward();
		obj.transform.Find ("SpriteUpGradeShow").gameObject.SetActive(true);
	}

    //纪录
	public void CompareEvent ()
	{
		
		// Each saved value goes to both the label and Vecter3Position; a missing diamond key
		// starts the player with 10.
		if (PlayerPrefs.HasKey("DistanceNum")) {
		        Vecter3Position.Instance.DistanceNum = PlayerPrefs.GetInt("DistanceNum");
		    DistanceText.text = PlayerPrefs.GetInt("DistanceNum").ToString ();
		} else {
		    DistanceText.text = "0";
		}

		if (PlayerPrefs.HasKey("ScoreNum")) {
		        ScoreText.text = PlayerPrefs.GetInt("ScoreNum").ToString ();
		        Vecter3Position.Instance.ScoreNum = PlayerPrefs.GetInt("ScoreNum");
		    } else {
		    // Without a saved score the label shows 0, as the unset ScoreNum field holds.
		    ScoreText.text = "0";
		}

		if (PlayerPrefs.HasKey("DiamondNum")) {
		    DiamondText.text = PlayerPrefs.GetInt("DiamondNum").ToString();
		        Vecter3Position.Instance.DiamondNum = PlayerPrefs.GetInt("DiamondNum");
		    } else {
				Vecter3Position.Instance.DiamondNum = 10;
		    DiamondText.text = "10";
		}
}
	//创建3D主角
	public void CreatPlayerEvent()
	{

		Transform ParentObj = Vecter3Position.Instance.OBGmanager [3];

		// Destroy is deferred to the end of the frame, so the children keep their indices and
		// GetChild(i) visits each one.
		for (int i = 0; i < ParentObj.childCount; i++) {
			Destroy (ParentObj.GetChild (i).gameObject);
		}

		// Picks the first of the eight skins whose value is 200, checked in order 1 to 8, and
		// clones that PlayerList entry.
		if(GameDate.Instance.intDateSkin1 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [0].gameObject);
		}
		else if(GameDate.Instance.intDateSkin2 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [1].gameObject);
		}
		else if(GameDate.Instance.intDateSkin3 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [2].gameObject);
		}
		else if(GameDate.Instance.intDateSkin4 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [3].gameObject);
		}
		else if(GameDate.Instance.intDateSkin5 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [4].gameObject);
		}
		else if(GameDate.Instance.intDateSkin6 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [5].gameObject);
		}
		else if(GameDate.Instance.intDateSkin7 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [6].gameObject);
		}
		else if(GameDate.Instance.intDateSkin8 == 200)
		{
			Obj = Instantiate (Vecter3Position.Instance.PlayerList [7].gameObject);
		}

		// Parented under OBGmanager[3], the same transform whose old children were just destroyed,
		// so only this model stays there after the frame ends.
		Obj.transform.parent = Vecter3Position.Instance.OBGmanager [3];
		Obj.transform.position = new Vector3 (20.00f, 151.00f,-0.50f);
		Obj.name = "Player";

		// Later code reaches the player through index 0, so this slot must be updated before any
		// Update runs.
		Vecter3Position.Instance.OBGmanager [0] = Obj.transform;
	

	}
	private void PlayerRotateEvent()
	{
		if (IsRotation) {
			targetAngels = Quaternion.Euler (new Vector3 (0, 0, 0));
			// RotateTowards turns at most 400 degrees per second, so a full 180-degree turn takes
			// 0.45 s.
			Vecter3Position.Instance.OBGmanager [0].transform.Find("qsy01").rotation = Quaternion.RotateTowards (Vecter3Position.Instance.OBGmanager [0].transform.Find("qsy01").rotation, targetAngels, 400 * Time.deltaTime);


		} else {
			targetAngels = Quaternion.Euler (new Vector3 (0, 180, 0));
			Vecter3Position.Instance.OBGmanager [0].transform.Find("qsy01").rotation = Quaternion.RotateTowards (Vecter3Position.Instance.OBGmanager [0].transform.Find("qsy01").rotation, targetAngels, 400 * Time.deltaTime);
		}
	}

	private void ButtonEventShow()
	{
		transform.Find ("ButtonStart").gameObject.SetActive (true);
	}


}
