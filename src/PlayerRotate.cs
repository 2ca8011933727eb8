/*
 * Each frame eases the object toward a fixed 90° yaw with Slerp, which slows as it nears the
 * target, and snaps to it exactly once within 1°.
 */
using UnityEngine;

public class PlayerRotate : MonoBehaviour
{
    Quaternion targetAngels;

    [SerializeField]
    float rotateSpeed = 2.0f;

    // Use this for initialization
    void Start()
    {
        targetAngels = Quaternion.Euler(0, 90, 0);
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, targetAngels, rotateSpeed * Time.deltaTime);

        if (Quaternion.Angle(targetAngels, transform.rotation) < 1.0f)
        {
            transform.rotation = targetAngels;
        }
    }
}
