/*
 * Holds scene references by index, along with the saved distance, score and diamond totals that
 * other components update and save through PlayerPrefsEvent. PropEvent chooses the next point on a
 * route from a list of prop positions, relative to the player at OBGmanager[0] and a goal
 * position. PropClass pairs a position with an offset that PropEvent overwrites on each call.
 */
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

    /// <summary>
    /// When no offset is given, it starts as the position's x value.
    /// </summary>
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
    /// <summary>
    /// The indices used across the scripts are 0 for the player, 5 for the start panel, 6 for the
    /// finish panel, 7 for the game panel and 16 for the video-failure panel.
    /// </summary>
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
        // TitleData.RandomNum(intNum, intSum) is called only when intNum is at most intSum + 1.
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
        // Saves first and then asks the start panel to run CompareEvent, so that panel reads the
        // updated values.
        OBGmanager[5].GetComponent<StartPanel>().CompareEvent();
    }


    //降落伞的路线
    public Vector3 PropEvent(Vector3 goalposition)
    {
        //降落伞的路线
        for (int i = 0; i < PropPosition.Count; i++)
        {
            if (PropPosition.Count != 0)
            {
                // Props the player has already reached in z are removed. The i-- step makes the
                // next element, which shifts into slot i, get checked.
                if (PropPosition[i].PropPosition.z <= Instance.OBGmanager[0].position.z)
                {
                    PropPosition.Remove(PropPosition[i]);
                    i--;
                    continue;
                }
            }

            // Props no more than 500 ahead of the goal in z get their sideways distance to the
            // player as offset. All others get 300, which keeps them out of the 30-unit filter
            // below.
            if (PropPosition.Count != 0 && PropPosition[i].PropPosition.z <= goalposition.z + 500)
            {
                PropPosition[i].PropOffset = Math.Abs(PropPosition[i].PropPosition.x - Instance.OBGmanager[0].position.x);
            }
            else
            {
                PropPosition[i].PropOffset = 300f;
            }
        }
        PropPosition.Sort((PropClass m, PropClass n) =>  
        {
            return m.PropOffset.CompareTo(n.PropOffset);
        });
        PropTargetPosition.Clear();
        for (int i = 0; i < PropPosition.Count; i++)
        {
            // Only props within 30 units sideways are kept; for example, a player at x 10 and a
            // prop at x 25 gives an offset of 15, so that prop is kept.
            if (PropPosition.Count != 0 && PropPosition[i].PropOffset <= 30f)
            {
                PropTargetPosition.Add(PropPosition[i]);
            }
        }
        // Candidates are sorted nearest first in z. The first one at least 50 beyond the goal's z
        // is returned.
        PropTargetPosition.Sort((PropClass m, PropClass n) =>
      {
          return m.PropPosition.z.CompareTo(n.PropPosition.z);
      });
        
        for (int i = 0; i < PropTargetPosition.Count; i++)
        {
            if (PropTargetPosition[i].PropPosition.z >= goalposition.z +50)
            {
                return PropTargetPosition[i].PropPosition;
            }
        }
        // If no candidate qualifies, the prop with the smallest offset is returned, or the goal
        // itself when no props remain.
        return PropPosition.Count != 0 ? PropPosition[0].PropPosition : goalposition;
    }

    
}
