/*
 * Drives the player through a run. While isDead is true, each frame extends the floor, moves the
 * player forward along world z at MoveSpeed and steers from mouse drags. Crossing every 1500 units
 * of z awards diamonds. Touching an AddSpeed trigger starts a boost with combo scoring and
 * healing. Colliding with a BG-tagged object ends the run: it switches to the ragdoll, scales the
 * diamonds, stores the best distance and opens the game-over panel 3 s later.
 */
using UnityEngine;

public class PlayerFlay : MonoBehaviour {
	/// <summary>
	/// A zero value means no drag is in progress, so the next held frame only records the start
	/// point.
	/// </summary>
	Vector3 lastMousePosition = Vector3.zero;  
	Vector2 offset = Vector2.zero;  
	Vector2 lastoffset;  
	public float MoveSpeed;
	public float MoveSpeedUp;
	public float MoveSpeedDown;
	bool IsSpeed;
	public bool isDead;
	float x, z;
	/// <summary>
	/// timeScore counts the seconds since the combo window opened. NumScore counts the AddSpeed
	/// pickups inside that window.
	/// </summary>
	float timeScore;
	int NumScore;
	/// <summary>
	/// DNum counts the completed 1500-unit stretches of z.
	/// </summary>
	public int DNum;
	Animator AmtPlayer, AmtCamera;
	//AnimatorType
	public AnimatorType AmType;
	Vector3 OffsetCamera;//相机初始位置
	bool IsLightBar;
	/// <summary>
	/// IntPosition counts the floor rows already requested from BGCreate.
	/// </summary>
	public int IntPosition;
	Camera worldcamera;
	Camera guiCamera;
	#region start
	void Start () {
		AmtPlayer = transform.GetComponent<Animator> ();
		// The camera's starting offset is captured here because Rotate later shifts the camera
		// relative to it.
		OffsetCamera = transform.Find ("Camera").localPosition;
		GameDate.Instance.intDistance.Add (new PlayerList ("PlayerFlay", transform,Vecter3Position.Instance.DiamondNum));
		AmtCamera = Vecter3Position.Instance.OBGmanager [1].transform.Find ("Main Camera").GetComponent<Animator> ();

		// These calls must follow the Animator lookups, because InitEvent calls
		// AnimatorPlayerEvent.
		InitEvent ();
		InitSpeed ();
	}
	#endregion
	#region Update
	void Update () {
		if (isDead) {
			// Setting IsLightBar here and clearing it at the end of Update re-activates
			// Level_light on every frame of play.
			IsLightBar = true;
			BGCreate ();
			MoveEvent ();
			Rotate ();

		}
		DiamondNum ();
		timeScore += Time.deltaTime;
		if (IsLightBar) {
			transform.Find ("qsy01/Level_light").gameObject.SetActive (true);
			IsLightBar = false;
		}
	}
	void FixedUpdate(){
	}
	#endregion
	#region 初始化速度
	public void InitSpeed(){
		// For example, UpSpeed 3 and UpSpeedUp 5 give a cruise speed of 36, a boost cap of 56 and
		// a floor of 36.
		MoveSpeed = 30+2*GameDate.Instance.UpSpeed;
		MoveSpeedUp = 45+2*GameDate.Instance.UpSpeed+GameDate.Instance.UpSpeedUp;
		MoveSpeedDown = 30+2*GameDate.Instance.UpSpeed;
	}
	#endregion

	//================================  动画和事件
	#region 初始化事件
	public void InitEvent(){
		x = 0;
		z = 0;
		AmType = AnimatorType.Normal;
		AnimatorPlayerEvent ();
		DNum = 0;
		IntPosition = 0;
		Time.timeScale = 1;
	}
	#endregion
	#region 开始游戏动画
	public void InitStartEvent(){
		AmType = AnimatorType.Diving;
		AnimatorPlayerEvent ();

		Vecter3Position.Instance.OBGmanager [9].GetComponent<CameraFllow> ().IntNum = 1;

		// With gravity off and drag 2, physics velocity decays. Forward motion comes only from
		// Translate in MoveEvent.
		transform.GetComponent<Rigidbody> ().drag = 2;
		transform.GetComponent<Rigidbody> ().useGravity = false;
	}
	#endregion
	#region 行走
	void MoveEvent(){
		if (IsSpeed) {
			// While boosted, the speed rises at 20 per second. Once it passes MoveSpeedUp, each
			// such frame schedules IsSpeedEvent 3 s out. OnTriggerEnter's CancelInvoke drops those
			// pending calls when a new boost starts.
			if (MoveSpeed <= MoveSpeedUp) {
				MoveSpeed += Time.deltaTime*20 ;
			} else {
				Invoke ("IsSpeedEvent", 3);
			}
		} else if (MoveSpeed > MoveSpeedDown) {
			// After a boost the speed falls at 4 per second back to MoveSpeedDown. Going from 56
			// to 36 takes 5 s.
			MoveSpeed -= Time.deltaTime * 4;
		}

		transform.Translate (Vector3.forward * MoveSpeed * Time.deltaTime, Space.World);
		// The Count check comes first so that an empty list is never indexed. PropEvent fires once
		// the first prop lies 10 units behind the player.
		if (Vecter3Position.Instance.PropPosition.Count != 0 && Vecter3Position.Instance.PropPosition [0].PropPosition.z <= transform.position.z - 10) {
			Vecter3Position.Instance.PropEvent (transform.position);
		}
	}
	#endregion
	#region 播放动画
	public void AnimatorPlayerEvent(){
		switch (AmType) {
		case AnimatorType.StartPlayer:
			AmtPlayer.SetBool ("IsIdle", true);
			break;
		case AnimatorType.Diving:
			// The result is 0 or 1, and the same trigger goes to both the player and camera
			// animators so they stay in step.
			int divingNum = Random.Range (0, 2);
			if (divingNum == 0) {
				AmtPlayer.SetTrigger ("TriggerDiving1");
				AmtCamera.SetTrigger ("TriggerDiving1");
			} else if (divingNum == 1) {
				AmtPlayer.SetTrigger ("TriggerDiving2");
                AmtCamera.SetTrigger ("TriggerDiving2");
            }
			break;
		case AnimatorType.Normal:
			AmtPlayer.SetBool ("IsSpeedUp", false);
			break;
		case AnimatorType.SpeedUp:
			AmtPlayer.SetBool ("IsSpeedUp", true);
			break;
		default:
			break;
		}

	}
	#endregion
	#region 摄像机位置，角色位置，角色旋转角度
	void Rotate(){
		// Steering works only with at most one touch. More touches reset the drag origin.
		if (Input.touchCount <= 1) {
			if (Input.GetMouseButton (0)) {
				if (lastMousePosition != Vector3.zero) {
					offset = Input.mousePosition - lastMousePosition;
					// A delta identical to the previous one is ignored. Deltas are scaled by 1/8,
					// so an 80-pixel drag to the right adds 10 to x.
					if (lastoffset != offset) {
						if (offset.y < 0) {
							lastoffset = offset;
							x += offset.x / 8;
							z += offset.y / 8;
						} else {
							lastoffset = offset;
							x += offset.x / 8;
							z += offset.y / 8;
						}
					}
					lastMousePosition = Input.mousePosition;
				} else {
					lastMousePosition = Input.mousePosition;
				}
			}
			if (Input.GetMouseButtonUp (0)) {
				lastMousePosition = Vector3.zero;
			}
			// Both x and z are clamped to [-30, 30].
			if (x >= 30) {
				x = 30;
			}
			if (z >= 30) {
				z = 30;
			}
			if (x <= -30) {
				x = -30;

			}
			if (z <= -30) {
				z = -30;
			}
		} else {
			lastMousePosition = Vector3.zero;
		}

		// x drives yaw and an opposite roll, and z drives pitch. At x = 30 the camera shifts -1
		// along local x.
		transform.rotation = Quaternion.Euler (-z, x, -x);
		transform.Find ("Camera").localPosition = OffsetCamera+new Vector3(-x/30, -z/30,0);
		transform.Find ("qsy01").localRotation = Quaternion.Euler (z / 2, 180, x);
	}


	#endregion
	#region 碰撞事件   Tag  地板
	public void OnCollisionEnter(Collision other){
		if (isDead) {
			if (other.transform.tag == "BG") {
				transform.Find ("qsy01RagDoll").gameObject.SetActive (true);
				transform.Find ("qsy01").gameObject.SetActive (false);
				Vecter3Position.Instance.OBGmanager[12].gameObject.SetActive(false);

				Vecter3Position.Instance.Follower [0].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [1].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [2].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [3].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [4].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [5].GetComponent<Follower> ().AddScore ();
				Vecter3Position.Instance.Follower [6].GetComponent<Follower> ().AddScore ();
				isDead = false;
				PanelGame panelGame = Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ();
				// Multiplication happens before the integer division. 1000 diamonds with UpScore 0
				// become 900, and with UpScore 5 they stay 1000.
				panelGame.DiamondNum = panelGame.DiamondNum * (90+GameDate.Instance.UpScore*2)/100;
				Vecter3Position.Instance.OBGmanager [6].GetComponent<GameOverPanel> ().InitEvent ();
				// Stores the truncated z as the best distance when it beats the previous value.
				if ((int)transform.position.z > Vecter3Position.Instance.DistanceNum) {
					Vecter3Position.Instance.DistanceNum = (int)transform.position.z;
				}
				
				Vecter3Position.Instance.OBGmanager [2].transform.Find ("Main Camera").GetComponent<CameraFllow> ().IntNum = 2;
				QualitySettings.shadowDistance = 20;
				Vecter3Position.Instance.PlayerPrefsEvent ();
				GameBridge.Instance.OnClickTriggerEvent ("A游戏结束",DNum.ToString());
				Vecter3Position.Instance.OBGmanager [7].gameObject.SetActive (false);
				GetComponent<Animator> ().enabled = false;
				// Disabling this component stops Update, which ends movement, steering and floor
				// creation.
				GetComponent<PlayerFlay> ().enabled = false;
				Invoke ("DieEvent", 3);
			}

			// Any collision during play clears the drag origin.
			lastMousePosition = Vector3.zero;
		}
	}
	#endregion

	#region 加速
	public void OnTriggerEnter(Collider other){
		if (other.transform.tag == "AddSpeed") {
			// The window opens at the first pickup and lasts 5 s. Pickups at t = 0, 2 and 4 give
			// NumScore 1, 2 and 3, adding 10, 20 and 30 points. A pickup at t = 7 starts a new
			// window with NumScore 1.
			if (NumScore == 0 || timeScore > 5) {
				timeScore = 0;
				NumScore = 0;
			}
			if (timeScore <= 5) {
				NumScore++;
			}
			IsSpeed = true;
			CancelInvoke ("IsSpeedEvent");
			AmType = AnimatorType.SpeedUp;
			AnimatorPlayerEvent ();
			PlusGoldsEvent (100);
			Vecter3Position.Instance.OBGmanager [2].transform.Find ("Main Camera/FengXian").gameObject.SetActive (true);
			Vecter3Position.Instance.OBGmanager [9].GetComponent<CameraFllow> ().SpeedUpEvent ();
			Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().ScoreNum += 10*NumScore;
			Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().DiamondNum += 100;
			// Health at or below 160 gains 50 per combo count, so 160 with NumScore 2 becomes 260.
			// Above 160, health is set to 200.
			if (GetComponent<PlayerHealth> ().Playerhealth <= 160) {
				GetComponent<PlayerHealth> ().Playerhealth +=50*NumScore;
			} else {
				GetComponent<PlayerHealth> ().Playerhealth = 200;
			}
		}
	}
	#endregion
	#region 死亡打开面板
	void DieEvent(){
		Vecter3Position.Instance.OBGmanager [6].gameObject.SetActive (true);
	}
	#endregion
	#region 速度
	/// <summary>
	/// Ends the boost: restores the normal animation, tells the camera to ease back and hides the
	/// FengXian effect.
	/// </summary>
	void IsSpeedEvent(){
		IsSpeed = false;
		AmType = AnimatorType.Normal;
		AnimatorPlayerEvent ();
		Vecter3Position.Instance.OBGmanager [9].GetComponent<CameraFllow> ().SpeedDownEvent ();
		Vecter3Position.Instance.OBGmanager [2].transform.Find ("Main Camera/FengXian").gameObject.SetActive (false);
	}
	#endregion
	#region  测试
	/// <summary>
	/// Repeats the combo counting on a mouse press and prints the count.
	/// </summary>
	void Test(){
		if (Input.GetMouseButtonDown (0)) {
			if (NumScore == 0 || timeScore > 5) {
				timeScore = 0;
				NumScore = 0;
			}
			if (timeScore <= 5) {
				NumScore++;
				print (NumScore);
			}
		}
	}
	#endregion
	#region 获取Diamond个数
	void DiamondNum(){
		// At most one milestone is counted per frame. At z = 3000 with DNum 1, DNum becomes 2 and
		// the bonus is (int)(2/1.5*500) = 666. The first milestone pays a flat 500.
		if (transform.position.z-1500*DNum >= 1500) {
			DNum++;
			Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().DistanceNum0Text.text = DNum.ToString();
			Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().DistanceNum1Text.text = (DNum+1).ToString();
			if (DNum == 1) {
				Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().DiamondNum += 500;
				PlusGoldsEvent (500);
			} else {
				Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().DiamondNum += (int)((DNum / 1.5f) * 500);
				PlusGoldsEvent ((int)((DNum / 1.5f) * 500));
			}
		}
		// This is the fraction of the current stretch covered. At z = 2250 with DNum 1 it is 0.5.
		Vecter3Position.Instance.OBGmanager [7].GetComponent<PanelGame> ().floatControlRank = (transform.position.z-1500*DNum)/1500;

	}
	#endregion
	#region 创建地图
	public void SetActiveEvent(){
		Vecter3Position.Instance.OBGmanager [12].gameObject.SetActive (false);
	}
	public void BGCreate(){
		// The 120 lead requests row n+1 once z reaches 250n + 130, for example 130 and then 380.
		// The two InitEvent calls add its left and right tiles.
		if (transform.position.z + 120- 250 * IntPosition >= 250) {
			IntPosition++;
			Vecter3Position.Instance.OBGmanager [10].GetComponent<BGCreate> ().InitEvent ();
			Vecter3Position.Instance.OBGmanager [10].GetComponent<BGCreate> ().InitEvent ();
		}
	}
	#endregion
	#region 金币动画
	public void PlusGoldsEvent(int goldNum){
		GameObject GG = Instantiate (Vecter3Position.Instance.OBGmanager [11].gameObject);
		GG.transform.SetParent(Vecter3Position.Instance.OBGmanager [7].transform);
		GG.transform.localScale = new Vector3 (0.8f,0.8f,0.8f);
		worldcamera=NGUITools.FindCameraForLayer (gameObject.layer);
		guiCamera=NGUITools.FindCameraForLayer (Vecter3Position.Instance.OBGmanager [11].gameObject.layer);
		// The player's world position goes through the world camera to the screen, then through
		// the NGUI camera back to UI space. z is then flattened, and the popup is nudged up and to
		// the right.
		Vector3 pos=worldcamera.WorldToScreenPoint(transform.position);
		pos=guiCamera.ScreenToWorldPoint(pos);  
		pos.z = 0;
		GG.transform.position = new Vector3(pos.x+0.1f,pos.y+0.3f,pos.z) ;
		GG.transform.Find ("Label").GetComponent<UILabel> ().text = goldNum.ToString ();
	}
	#endregion

}
