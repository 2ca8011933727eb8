/*
 * Counts down a health value by one every 0.2 s while this object's PlayerFlay.isDead flag is set,
 * and blurs the view as it drops below 70. When it reaches 0 the run ends in one pass: seven
 * followers get their distance bonus, the best distance is kept and the game-over panel opens. The
 * character then switches to its ragdoll, the coins are scaled, the results are shown and the game
 * is saved.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{

    float time;
    /// <summary>
    /// At one point per 0.2 s, 200 points last about 40 s.
    /// </summary>
    public int Playerhealth=200;

    // Use this for initialization
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        HealthEvent();
    }
    /// <summary>
    /// 生命值
    /// </summary>
    private void HealthEvent()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Playerhealth = 10000;
        }
        // The timer runs even while the flag is clear, so the first decrement after it is set can
        // come at once.
        time += Time.deltaTime;
        if (transform.GetComponent<PlayerFlay>().isDead)
        {
            // A frame removes at most one point, however long it was.
            if (time >= 0.2)
            {
                time = 0;
                Playerhealth--;

                if (Playerhealth <= 0)
                {
                    Vecter3Position.Instance.Follower[0].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[1].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[2].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[3].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[4].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[5].GetComponent<Follower>().AddScore();
                    Vecter3Position.Instance.Follower[6].GetComponent<Follower>().AddScore();
                    // Keeps the larger of the reached z and the stored DistanceNum.
                    if ((int)transform.position.z > Vecter3Position.Instance.DistanceNum)
                    {
                        Vecter3Position.Instance.DistanceNum = (int)transform.position.z;
                    }
                    Vecter3Position.Instance.OBGmanager[6].gameObject.SetActive(true);//Over界面
                    // Clearing the flag stops this block from running again after the run has
                    // ended.
                    transform.GetComponent<PlayerFlay>().isDead = false;
                    gameObject.GetComponent<Animator>().enabled = false;
                    gameObject.GetComponent<PlayerFlay>().enabled = false;
                    transform.Find("qsy01RagDoll").gameObject.SetActive(true);
                    transform.Find("qsy01").gameObject.SetActive(false);
                    Vecter3Position.Instance.OBGmanager[12].gameObject.SetActive(false);
                    // Multiplying before dividing keeps integer precision: 1000 coins with UpScore
                    // 5 stays 1000, with UpScore 0 it becomes 900.
                    Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum = Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum * (90 + 2 * GameDate.Instance.UpScore) / 100;
                    // Runs after the scaling, so the results screen shows the coin total that is saved.
                    Vecter3Position.Instance.OBGmanager[6].GetComponent<GameOverPanel>().InitEvent();
                    QualitySettings.shadowDistance = 20;
                    Vecter3Position.Instance.PlayerPrefsEvent();
                    GameBridge.Instance.OnClickTriggerEvent("A游戏结束", GetComponent<PlayerFlay>().DNum.ToString());
                    Vecter3Position.Instance.OBGmanager[7].gameObject.SetActive(false);
                }
            }
            if (Playerhealth <= 70)
            {
                // The panel blur rises from 0 at 70 health to 1 at 0; the camera blur uses 30
                // instead of 70. Example: health 15 gives 0.79 and 0.5.
                Vecter3Position.Instance.OBGmanager[9].GetComponent<ImageEffect_GaussianBlur>().BlurSize = (70 - Playerhealth) / 70f;
                Vecter3Position.Instance.OBGmanager[0].transform.Find("Camera").GetComponent<ImageEffect_GaussianBlur>().BlurSize = (30 - Playerhealth) / 30f;
            }
            else
            {
                Vecter3Position.Instance.OBGmanager[9].GetComponent<ImageEffect_GaussianBlur>().BlurSize = 0;
                Vecter3Position.Instance.OBGmanager[0].transform.Find("Camera").GetComponent<ImageEffect_GaussianBlur>().BlurSize = 0;
            }
        }
    }
}
