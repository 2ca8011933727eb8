/*
 * Each frame, snaps the object onto a nested child of OBGmanager[0] found by a fixed hierarchy
 * path. An object named tuowei1 follows one path, and any other name follows the second.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class TuoWei : MonoBehaviour
{
    private void Start()
    {
    }

    void Update()
    {
        // Find returns null when the path is missing, so the following .transform would throw.
        if (transform.name== "tuowei1")
        {
           transform.position =Vecter3Position.Instance.OBGmanager[0].transform.Find("qsy01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 L Thigh/Bip001 L Calf/Bip001 L Foot/Bip001 L Toe0").transform.position;
        }
        else
        {
            transform.position = Vecter3Position.Instance.OBGmanager[0].transform.Find("qsy01/Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 R Thigh/Bip001 R Calf/Bip001 R Foot/Bip001 R Toe0").transform.position;
        }
    }
}
