/*
 * Lays down an endless run of side-wall pairs ahead of OBGmanager[0], and shows a follower object.
 * Each wall pair is two copies of OBGmanager[22], placed at x=-210 and x=210, z=150*num. A hidden
 * copy of OBGmanager[21] is switched on once OBGmanager[0] drops to y 125 or lower. From then on
 * it is kept at OBGmanager[0]'s x, at y 140, and 30 units ahead in z.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class CreateBorder : MonoBehaviour
{
    public bool Istrue;

    GameObject OBJ1;
    GameObject OBJ2;
    GameObject OBJ3;
    private int num;

    private void Start()
    {
        num = 0;
        // With num still 0, the first pair is placed at z=0.
        InitEvent();
        OBJ3 = Instantiate(Vecter3Position.Instance.OBGmanager[21].gameObject);
        OBJ3.transform.parent = transform;
        OBJ3.SetActive(false);
        Istrue = true;
    }
    public void InitEvent()
    {
        OBJ1 = Instantiate(Vecter3Position.Instance.OBGmanager[22].gameObject);
        OBJ1.transform.parent = transform;
        // Only the left copy is turned 180 degrees about y.
        OBJ1.transform.rotation = Quaternion.Euler(0, 180, 0);
        OBJ2 = Instantiate(Vecter3Position.Instance.OBGmanager[22].gameObject);
        OBJ2.transform.parent = transform;
        OBJ1.transform.position = new Vector3(-210, -10, 150 * num);
        OBJ2.transform.position = new Vector3(210, -10, 150 * num);
    }
    private void Update()
    {
        // New pairs are added until 150*num exceeds z+450. Example: with z=0, one pair is added
        // per frame at z=150, 300, 450 and 600, then the spawning waits for z to grow.
        if (Vecter3Position.Instance.OBGmanager[0].position.z - 150 * num + 450 >= 0)
        {
            num++;
            InitEvent();
        }
        if (Istrue == true)
        {
            if (Vecter3Position.Instance.OBGmanager[0].position.y <= 125)
            {
                OBJ3.SetActive(true);
                Istrue = false;
                // Returning here skips the positioning step, so the follower first moves on the
                // next frame.
                return;
            }
        }
        if (Istrue == false)
        {
            OBJ3.transform.position = new Vector3(Vecter3Position.Instance.OBGmanager[0].position.x, 140, Vecter3Position.Instance.OBGmanager[0].position.z + 30);
        }
    }
}
