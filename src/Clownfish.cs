/*
 * Holds steps that turn the object 180 degrees about y, and a step that destroys it once it is 30
 * units behind OBGmanager[0] in z. A turn happens after 10 units of x travel since the last turn,
 * or when a canHitLayerMask collider within SkillRange lies less than 30 degrees off the object's
 * right axis. Update does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Clownfish : MonoBehaviour
{
    private float SkillRange = 10;

    private float MoveSpeed;

    Vector3 LastPosition;

    public LayerMask canHitLayerMask;

    private float angle;
    private void Start()
    {
        LastPosition = transform.position;
    }

    void Update()
    {
    }
    /// <summary>
    /// 触发碰撞后
    /// </summary>
    private void Rotate()
    {
        // Example: starting at x=0, a turn happens once x reaches 10 or -10. LastPosition then
        // resets, so the next turn needs another 10 units.
        if (Math.Abs(transform.position.x - LastPosition.x) >= 10)
        {
            Debug.Log(Math.Abs(transform.position.x - LastPosition.x));
            //碰撞
            transform.Rotate(new Vector3(0, 180, 0));
            LastPosition = transform.position;
        }
    }
    //整球的碰撞检测
    private void SphereDecoding()
    {
        Collider[] objs = Physics.OverlapSphere(transform.position, SkillRange, canHitLayerMask);
        for (int i = 0; i < objs.Length; i++)
        {
            //方向的计算  不加偏移画射线和删除时会有误差
            if (objs[i].gameObject != null && (angle = Vector3.Angle(objs[i].gameObject.transform.position - transform.position, transform.right)) < 30)
            {
                // Every qualifying collider flips the object again, so two hits in one call cancel
                // each other out.
                transform.Rotate(new Vector3(0, 180, 0));
                LastPosition = transform.position;
            }
        }
    }
    private void DestroyEvent()
    {
        if (transform.position.z <= Vecter3Position.Instance.OBGmanager[0].position.z - 30)
        {
            Destroy(transform.gameObject);
        }
    }
}
