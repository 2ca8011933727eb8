/*
 * Fills one track segment when it starts and removes it once it falls 120 units behind
 * OBGmanager[0] in z. First, each PropPosition marker gets a copy of OBGmanager[29], and that
 * prop's world position is added to Vecter3Position.Instance.PropPosition. Then a single roll of 0
 * to 108 picks one group of TFish copies (a shoal, a single fish or nothing) and a floor layer.
 * Every copy is parented to this object, so destroying the segment removes them all.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CreatePosition : MonoBehaviour
{
    /// <summary>
    /// 当前脚本对象应放内容
    /// </summary>
    private PlanPosition planType;
    /// <summary>
    ///出生位置及设置
    /// </summary>
    public Transform[] FishPosition;
    /// <summary>
    /// One prop is placed for each entry, at that marker's local position under this object.
    /// </summary>
    public Transform[] PropPosition;
    /// <summary>
    /// Each entry gets one TFish[35] copy when the roll is 50 to 107.
    /// </summary>
    public Transform[] ShellPosition;
    /// <summary>
    /// Each entry gets one of TFish 32 to 34 when the roll is below 50, drawn separately per entry.
    /// </summary>
    public Transform[] SeaStartPosition;

    /// <summary>
    ///声明根节点对象容器
    /// </summary>
    private Transform prop;
    /// <summary>
    ///计时器倒数时间
    /// </summary>
    float timedelt;
    /// <summary>
    /// 随机数
    /// </summary>
    int RandomNum;

    /// <summary>
    ///鱼群随机数
    /// </summary>
    int FishShoal;
    /// <summary>
    ///鱼种
    /// </summary>
    int FishColour;
    /// <summary>
    ///鱼种
    /// </summary>
    int FishColour1;
    /// <summary>
    ///同类鱼（1至100）
    /// </summary>
    int FishColourType;

    private void Start()
    {
        // Every case only breaks, so planType does not change what Start spawns.
        switch (planType)
        {
            case PlanPosition.Plan1:
                break;
            case PlanPosition.Plan2:
                break;
            case PlanPosition.Plan3:
                break;
            case PlanPosition.Plan4:
                break;
            default:
                break;
        }
        // Props are placed and registered in the shared list before any fish are spawned.
        PropCreateEvent();
        FishCreateEvent();
    }


    private void Update()
    {
        // Destroying this object also removes every prop and fish parented to it.
        if (transform.position.z <= Vecter3Position.Instance.OBGmanager[0].position.z - 120)
        {
            timedelt = 0;
            Destroy(gameObject);
        }
    }
    #region "鱼"
    private void FishCreateEvent()
    {
        // Integer Random.Range excludes its upper bound, so RandomNum is 0 to 108. This one value
        // picks both the fish group and the floor layer below.
        RandomNum = Random.Range(0, 109);
        // Rolls are checked in rising brackets. 0-7, 8-15, 16-23, 24-31 and 32-39 each cover eight
        // values and give shoals of 5 to 9 fish; for example, a roll of 5 lands here with species
        // 0 to 3.
        if (RandomNum < 8)
        {
            //鱼群随机数（5至9）
            FishShoal = Random.Range(5, 10);
            //鱼种（0-3）
            FishColour1 = Random.Range(0, 4);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1至100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80那么鱼色=鱼种
                if (FishColourType <= 80)
                {
                    // A member rolling 80 or less uses the group species; the rest re-roll over
                    // the same range. With four species, a member matches the group with chance
                    // 0.8 + 0.2 × 0.25 = 0.85.
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    // All shoal members start at the same world point, FishPosition[0].
                    OBJ.transform.position = FishPosition[0].position;
                }
                //否则鱼种的颜色随机化
                else
                {
                    // The re-roll may land on the group species again.
                    FishColour = Random.Range(0, 4);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
            }
        }
        else if (RandomNum < 16)
        {
            //鱼群随机数（5至9）
            FishShoal = Random.Range(5, 10);
            //鱼种（4）
            FishColour = 4;
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //此时只剩一种鱼所以不需要判定同类鱼
                GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                // Parenting ties each fish's lifetime to this segment.
                OBJ.transform.parent = transform;
                OBJ.transform.position = FishPosition[0].position;
            }

        }
        // 5-7
        else if (RandomNum < 24)
        {
            //鱼群随机数（5至9）
            FishShoal = Random.Range(5, 10);
            //鱼种（5-7）
            FishColour1 = Random.Range(5, 8);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1-100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80
                if (FishColourType <= 80)
                {
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
                else
                {
                    FishColour = Random.Range(5, 8);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }

            }
        }
        // 8-10
        else if (RandomNum < 32)
        {
            //鱼群随机数（5至9）
            FishShoal = Random.Range(5, 10);
            //鱼种（8-10）
            FishColour1 = Random.Range(8, 11);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1-100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80
                if (FishColourType <= 80)
                {
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
                else
                {
                    FishColour = Random.Range(8, 11);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }

            }
        }
        // 11
        else if (RandomNum < 40)
        {
            //鱼群随机数（5至9）
            FishShoal = Random.Range(5, 10);
            //鱼种（11）
            FishColour = 11;
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                // Rolls 32 to 39 always give a single-species shoal of TFish[11].
                GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                OBJ.transform.parent = transform;
                OBJ.transform.position = FishPosition[0].position;
            }

        }
        // 12-17
        else if (RandomNum < 46)
        {
            //鱼群随机数（3至4）
            FishShoal = Random.Range(3, 5);
            //鱼种（12-17）
            FishColour1 = Random.Range(12, 18);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1-100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80
                if (FishColourType <= 80)
                {
                    // This and the next two shoal branches each cover six roll values (40-45,
                    // 46-51, 52-57) and spawn only 3 or 4 fish.
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
                else
                {
                    FishColour = Random.Range(12, 18);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }

            }
        }
        // 18-21
        else if (RandomNum < 52)
        {
            //鱼群随机数（3至4）
            FishShoal = Random.Range(3, 5);
            //鱼种（18-21）
            FishColour1 = Random.Range(18, 22);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1-100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80
                if (FishColourType <= 80)
                {
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
                else
                {
                    FishColour = Random.Range(18, 22);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }

            }
        }
        // 22-24
        else if (RandomNum < 58)
        {

            //鱼群随机数（3至4）
            FishShoal = Random.Range(3, 5);
            //鱼种（22-24）
            FishColour1 = Random.Range(22, 25);
            //克隆出鱼群信息
            for (int i = 0; i < FishShoal; i++)
            {
                //同类鱼（1-100）
                FishColourType = Random.Range(1, 101);
                //如果同类鱼等于1-80
                if (FishColourType <= 80)
                {
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour1].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }
                else
                {
                    FishColour = Random.Range(22, 25);
                    GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                    OBJ.transform.parent = transform;
                    OBJ.transform.position = FishPosition[0].position;
                }

            }
        }
        // 25-27
        else if (RandomNum < 68)
        {
            //鱼种（25-27）
            FishColour = Random.Range(25, 28);
            // Rolls 58 to 107 fall into five brackets of ten values, each spawning a single fish.
            // These are one of TFish 25 to 27, then TFish 28, 29, 30 and 31; a roll of 108 spawns
            // no fish.
            GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
            OBJ.transform.parent = transform;
            // Single fish copy FishPosition[0]'s local position under this object, while shoals
            // copy its world position. Both give the same point when FishPosition[0] is a direct
            // child of this object.
            OBJ.transform.localPosition = FishPosition[0].localPosition;
        }
        // 28
        else if (RandomNum < 78)
        {
            GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[28].gameObject);
            OBJ.transform.parent = transform;
            OBJ.transform.localPosition = FishPosition[0].localPosition;
        }
        // 29
        else if (RandomNum < 88)
        {
            GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[29].gameObject);
            OBJ.transform.parent = transform;
            OBJ.transform.localPosition = FishPosition[0].localPosition;
        }
        // 30
        else if (RandomNum < 98)
        {
            GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[30].gameObject);
            OBJ.transform.parent = transform;
            OBJ.transform.localPosition = FishPosition[0].localPosition;
        }
        // 31
        else if (RandomNum < 108)
        {
            GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[31].gameObject);
            OBJ.transform.parent = transform;
            OBJ.transform.localPosition = FishPosition[0].localPosition;
        }
        //水母种类
        if (RandomNum < 50)
        {
            // This check reuses the same roll. Rolls 0 to 49 also fill every SeaStartPosition,
            // rolls 50 to 107 fill every ShellPosition, and 108 fills neither. For example, a roll
            // of 20 gives a shoal from TFish 5 to 7 plus TFish 32 to 34 copies at the
            // SeaStartPosition points.
            for (int i = 0; i < SeaStartPosition.Length; i++)
            {//32-34
                // Each position draws its own type.
                FishColour = Random.Range(32, 35);
                GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[FishColour].gameObject);
                OBJ.transform.parent = transform;
                OBJ.transform.position = SeaStartPosition[i].position;
            }

        }
        else if (RandomNum < 108)
        {
            for (int i = 0; i < ShellPosition.Length; i++)
            {//35
                GameObject OBJ = Instantiate(Vecter3Position.Instance.TFish[35].gameObject);
                OBJ.transform.parent = transform;
                OBJ.transform.position = ShellPosition[i].position;
            }
        }
    }
    #endregion "鱼"
    #region "路障"
    private void PropCreateEvent()
    {
        for (int i = 0; i < PropPosition.Length; i++)
        {
            // OBGmanager[29] is instantiated as a Transform, so prop holds the copy's transform.
            prop = Instantiate(Vecter3Position.Instance.OBGmanager[29]);
            // Every copy is renamed Cube, whatever the source is called.
            prop.name = "Cube";
            prop.transform.parent = transform;
            prop.transform.localPosition = PropPosition[i].localPosition;
            PropClass P = new PropClass();
            // The world position is read after parenting and the local position are set, so the
            // stored point is where the prop sits.
            P.PropPosition = prop.transform.position;
            // The shared list grows by one entry per prop, in PropPosition order.
            Vecter3Position.Instance.PropPosition.Add(P);
        }
    }
    #endregion"路障"
}
/// <summary>
/// 路障对象
/// </summary>
public partial class PropClass
{
    /// <summary>
    /// Parameterless constructor; PropCreateEvent sets PropPosition on each new instance right
    /// after creating it.
    /// </summary>
    public PropClass() { }
}
