/*
 * While this object's PlayerFlay.isDead flag is set, pays coins once per second while any collider
 * on canHitLayerMask is within 10 units, rising with each second in a row.
 */
using UnityEngine;

public class PlayerScores : MonoBehaviour
{
    /// <summary>
    /// 技能范围
    /// </summary>
    float SkillRange = 10;

    public LayerMask canHitLayerMask;

    float time;
    int timeNum=1;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (this.GetComponent<PlayerFlay>().isDead)
        {
            SphereDecoding();
        }
        time += Time.deltaTime;
    }

    /// <summary>
    /// 射线检测
    /// </summary>
    private void SphereDecoding()
    {
        Collider[] hit = Physics.OverlapSphere(transform.position, SkillRange, canHitLayerMask);  //圆的检测方法,其中SkillRange为检测半径，canHitLayerMask表示要检测的层

        if (hit.Length == 0)
        {
            time = 0;
            timeNum = 0;
        }
        else
        {
            // After a miss resets both counters, payouts run 20, 40, 60 and so on, each added to
            // PanelGame and to PlusGoldsEvent; before any miss the first payout is 40.
            if ((int)time >= 1)
            {
                time = 0;
                timeNum++;
                Vecter3Position.Instance.OBGmanager[7].GetComponent<PanelGame>().DiamondNum += 20 * timeNum;
                this.GetComponent<PlayerFlay>().PlusGoldsEvent(20 * timeNum);
            }
        }
    }

}
