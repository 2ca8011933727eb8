/*
 * Drives the in-run HUD. While the player's isDead flag is true, it places a health bar above the
 * player on screen and shows score, diamonds, distance, rank and the rank slider. Otherwise it
 * hides those elements. GameDate.RankEvent writes DistanceNum and RankNum each frame, and this
 * panel only displays them. PlayerPrefsEvent adds this run's totals into the saved totals.
 */
using UnityEngine;

public class PanelGame : MonoBehaviour {
    public UILabel ScoreText;
    public UILabel DiamondText;
    public UILabel DistanceText;
    public UILabel RankText;
    public  UILabel DistanceNum0Text;
    public UILabel DistanceNum1Text;
    public Transform Tips;

    public int ScoreNum;
    public int DiamondNum;
    public int DistanceNum;
    public int RankNum;

    public Transform ControlRank;
    public Transform ControlHealth;
   public float floatControlRank;
   public GameObject TargetObject;
   private Camera worldcamera;
   private Camera guiCamera;
    // Use this for initialization
    void Start () {
     
     
        ScoreText.text = "0";
        DiamondText.text = "0";
        DistanceText.text = "0";
        RankText.text = "0";
        DistanceNum0Text.text = "0";
        DistanceNum1Text.text = "1";
        RankNum = 0;
        DistanceNum = 0;
        floatControlRank = 0f;
        // The player object at OBGmanager[0] is the object the health bar follows.
        TargetObject = Vecter3Position.Instance.OBGmanager[0].gameObject;
      


    }
	
	// Update is called once per frame
	void Update () {
        if (Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerFlay>().isDead)
        {
            
            // Projects the player from the world camera to screen space, then from the GUI camera
            // back into the NGUI world space. Setting z to 0 puts the bar on the UI plane, and the
            // 0.32 offset lifts it above the player.
            worldcamera = NGUITools.FindCameraForLayer(TargetObject.layer);
            guiCamera = NGUITools.FindCameraForLayer(ControlHealth.gameObject.layer);
            Vector3 screenPos = worldcamera.WorldToScreenPoint(TargetObject.transform.position);
            screenPos = guiCamera.ScreenToWorldPoint(screenPos);
            screenPos.z = 0;
            ControlHealth.gameObject.SetActive(true);
            ControlHealth.position = new Vector3(screenPos.x, screenPos.y + 0.32f, screenPos.z);
            // Maps health onto a 0 to 1 slider by dividing by 200; for example, 100 health gives a
            // value of 0.5.
            ControlHealth.GetComponent<UISlider>().value = Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerHealth>().Playerhealth / 200f;
            if (Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerHealth>().Playerhealth <= 50)
            {
                ControlHealth.transform.Find("Foreground").GetComponent<UISprite>().spriteName = "HealthRed";
            }
            else
            {
                ControlHealth.transform.Find("Foreground").GetComponent<UISprite>().spriteName = "HealthGreen";
            }

        ControlRank.gameObject.SetActive(true);
            Tips.gameObject.SetActive(true);
            ControlRank.GetComponent<UISlider>().value = floatControlRank;
            ScoreText.text = ScoreNum.ToString();
            DiamondText.text = DiamondNum.ToString();
            DistanceText.text = DistanceNum.ToString();
            // Only ranks 1 to 8 have text. Any other value leaves the previous text, which at
            // first is "0".
            if (RankNum == 1)
            {
                RankText.text = "1st";
            } else if (RankNum == 2)
            {
               RankText.text = "2nd";
            }else if(RankNum == 3)
            {
                RankText.text = "3rd";
            }else if(RankNum == 4)
            {
                RankText.text = "4th";
            }else if(RankNum == 5)
            {
                RankText.text = "5th";
            }else if(RankNum == 6)
            {
                RankText.text = "6th";
            }else if(RankNum == 7)
            {
                RankText.text = "7th";
            }else if(RankNum == 8)
            {
                RankText.text = "8th";
            }


        }
        else
        {
            ControlRank.gameObject.SetActive(false);
            ControlHealth.gameObject.SetActive(false);
            Tips.gameObject.SetActive(false);
        } 
    }

    /// <summary>
    /// Each call adds the run's score and diamonds to the saved totals again, so calling it twice
    /// for one run counts the run twice.
    /// </summary>
    public void PlayerPrefsEvent()
    {
        Vecter3Position.Instance.ScoreNum += ScoreNum;
        Vecter3Position.Instance.DiamondNum += DiamondNum;
        Vecter3Position.Instance.PlayerPrefsEvent();
    }
}
