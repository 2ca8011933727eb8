using UnityEngine;
using System.Collections.Generic;
using System;
public partial class PropClass
{
    public PropClass(Vector3 propPosition, float propOffset)
    {
        PropPosition = propPosition;
        PropOffset = propOffset;
    }

    public PropClass(Vector3 propPosition)
    {
        PropPosition = propPosition;
        PropOffset = propPosition.x;
    }

    public Vector3 PropPosition { set;get; }
    public float PropOffset { set; get; }

}

public class Vecter3Position : MonoBehaviour
{
    public int DistanceNum;
    public int ScoreNum;

    public int DiamondNum;
    public int DiamondNum1;
    public int DiamondNum2;
    public int DiamondNum3;
    public int DiamondNum4;
    public int DiamondNum5;
    public int DiamondNum6;
    public int DiamondNum7;
    public int DiamondNum8;
    public List<PropClass> PropPosition = new List<PropClass>();

    public List<PropClass> PropTargetPosition = new List<PropClass>();


    public Transform[] TFish;
    public Transform[] OBGmanager;
    public Transform[] Follower;
    public Transform[] SkinList;
    public Transform[] ShopList;
    public Transform[] PlayerList;
    public static Vecter3Position Instance;
    public List<Vector3> localPositionlist;



    public int intNum;
    public int intSum;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
        Init();

    }
	
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// 道具的初始化
    /// </summary>
    public void Init()
    {
        if (intNum <= intSum+1 )
        {
            List<int> intNumlist = TitleData.RandomNum(intNum, intSum);
            foreach (var num in intNumlist)
            {
            }
        }
    }


    public void PlayerPrefsEvent()
    {
        PlayerPrefs.SetInt("DistanceNum", DistanceNum);
        PlayerPrefs.SetInt("ScoreNum", ScoreNum);
        PlayerPrefs.SetInt("DiamondNum", DiamondNum);
        OBGmanager[5].GetComponent<StartPanel>().CompareEvent();
    }


    //降落伞的路线
    public Vector3 PropEvent(Vector3 goalposition)
    {
        //降落伞的路线
        for (int oi = 0; oi < PropPosition.Count; oi++)
        {
            if (PropPosition.Count != 0)
            {
                if (PropPosition[oi].PropPosition.z <= Instance.OBGmanager[0].position.z)
                {
                    PropPosition.Remove(PropPosition[oi]);
                    oi--;
                    continue;
                }
            }

            if (PropPosition.Count != 0 && PropPosition[oi].PropPosition.z <= goalposition.z + 500)
            {
                PropPosition[oi].PropOffset = Math.Abs(PropPosition[oi].PropPosition.x - Instance.OBGmanager[0].position.x);
            }
            else
            {
                PropPosition[oi].PropOffset = 300f;
            }
        }
        PropPosition.Sort((PropClass m, PropClass n) =>  
        {
            return m.PropOffset.CompareTo(n.PropOffset);
        });
        PropTargetPosition.Clear();
        for (int gt = 0; gt < PropPosition.Count; gt++)
        {
            if (PropPosition.Count != 0 && PropPosition[gt].PropOffset <= 30f)
            {
                PropTargetPosition.Add(PropPosition[gt]);
            }
        }
        PropTargetPosition.Sort((PropClass m, PropClass n) =>
      {
          return m.PropPosition.z.CompareTo(n.PropPosition.z);
      });
        
        for (int ot = 0; ot < PropTargetPosition.Count; ot++)
        {
            if (PropTargetPosition[ot].PropPosition.z >= goalposition.z +50)
            {
                return PropTargetPosition[ot].PropPosition;
            }
        }
        return PropPosition.Count != 0 ? PropPosition[0].PropPosition : goalposition;
    }

    
}
