/*
 * Steers an object that swims forward at 10 units per second, weaving in x between two targets 200
 * units apart. It is destroyed once OBGmanager[0] passes it in z. Each frame, a forward probe ray
 * from the child named GameObject looks for obstacles on canHitLayerMask. On a hit, side and pitch
 * probes pick an escape rotation. Until the fish's z passes the first hit point, that rotation
 * replaces the x target, and the body turns toward whichever target applies at 20 degrees per
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
public class FishBig : MonoBehaviour
{
    /// <summary>
    /// 发射射线对象
    /// </summary>
    private Transform DetectionPos;

    /// <summary>
    /// Length of the side and pitch probes; the forward probe uses 15.
    /// </summary>
    private float SkillRange = 20;
    //发射射线
    private Ray ray;

    private RaycastHit hit;
    /// <summary>
    /// First hit of the current block; the block ends once the fish's z reaches this hit point's z.
    /// </summary>
    private RaycastHit hit1;

    //碰撞层
    public LayerMask canHitLayerMask;
    private bool isblock;
    /// <summary>
    /// Steering target. RotateEvent refreshes it toward targetPosition only while no block is
    /// recorded, so an escape angle holds until the block clears.
    /// </summary>
    private Quaternion targetisblockAngels;

    Vector3 targetPosition;

    bool isHeadingLeft;
    private void Start()
    {
        DetectionPos=transform.Find("GameObject");
        isblock = false;
        // The parent's name must parse as an integer, or int.Parse throws. Under an even parent
        // the fish heads toward -x first; for example, spawning at x=50 gives a target of x=-150.
        if(int.Parse(transform.parent.name)%2==0)
        {
            targetPosition=transform.position+new Vector3(-200,0,0);
            isHeadingLeft=true;
        }
        else
        {
            targetPosition=transform.position+new Vector3(200,0,0);
            isHeadingLeft=false;
        }
    }
    private void Update()
    {
        // Destroy takes effect at the end of the frame, so the remaining steps still run this
        // frame.
        DestroyEvent();
        MoveEvent();
        RotateIsblockEvent();
        RotateEvent();
    }
    private void MoveEvent()
    {
        transform.Translate(Vector3.forward * 10 * Time.deltaTime, Space.Self);
    }
    private void RotateEvent()
    {
        // Passing the target moves it 200 units back the other way. For an even parent spawned at
        // x=50, the target alternates between -150 and 50, while y and z stay at spawn values.
        if(transform.position.x<=targetPosition.x&&isHeadingLeft==true)
        {
            targetPosition+=new Vector3(200,0,0);
            isHeadingLeft=false;
        }
        else if(transform.position.x>=targetPosition.x&&isHeadingLeft==false)
        {
            targetPosition-=new Vector3(200,0,0);
            isHeadingLeft=true;
        }
        if (!isblock)
        {
            targetisblockAngels = Quaternion.LookRotation(targetPosition - transform.position);
        }
        // Turns at most 20 degrees per second toward the target, or toward the escape angle while a
        // block is recorded.
        transform.rotation = Quaternion.RotateTowards(transform.rotation, targetisblockAngels, 20 * Time.deltaTime);
    }

    public void RotateIsblockEvent()
    {
        // The probe is reset to straight ahead every frame because the checks below leave it
        // turned.
        DetectionPos.transform.localRotation = Quaternion.Euler(0, 0, 0);
        ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
        // A forward obstacle within 15 units starts a block; only the first hit of a block is kept
        // in hit1.
        if (Physics.Raycast(ray, out hit,15, canHitLayerMask))
        {
            if (!isblock)
            {
                hit1 = hit;
                isblock = true;
            }
            // Fish at x 0 or above try yaw -20 (toward -x) first, and fish below 0 try yaw +20
            // first. Then comes the other yaw, then pitch 20 and -20; the first probe that hits
            // nothing within SkillRange sets the escape angle.
            if (transform.position.x >= 0)
            {
                DetectionPos.transform.localRotation = Quaternion.Euler(0, -20, 0);
                ray= new Ray(DetectionPos.transform.position, DetectionPos.forward);
                if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                {
                    // Escape angles are absolute world rotations, not offsets from the current
                    // heading. If all four probes hit, the previous target stays.
                    targetisblockAngels = Quaternion.Euler(0, -20, 0);
                }
                else
                {
                    DetectionPos.transform.localRotation = Quaternion.Euler(0, 20, 0);
                    ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                    if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                    {
                        targetisblockAngels = Quaternion.Euler(0, 20, 0);
                    }
                    else
                    {
                        DetectionPos.transform.localRotation = Quaternion.Euler(20, 0, 0);
                        ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                        if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                        {
                            targetisblockAngels = Quaternion.Euler(20, 0, 0);
                        }
                        else
                        {
                            DetectionPos.transform.localRotation = Quaternion.Euler(-20, 0, 0);
                            ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                            if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                            {
                                targetisblockAngels = Quaternion.Euler(-20, 0, 0);
                            }
                        }
                    }
                }
            }
            else
            {

                DetectionPos.transform.localRotation = Quaternion.Euler(0, 20, 0);
                ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                {
                    targetisblockAngels = Quaternion.Euler(0, 20, 0);
                }
                else
                {
                    DetectionPos.transform.localRotation = Quaternion.Euler(0, -20, 0);
                    ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                    if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                    {
                        targetisblockAngels = Quaternion.Euler(0, -20, 0);
                    }
                    else
                    {
                        DetectionPos.transform.localRotation = Quaternion.Euler(20, 0, 0);
                        ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                        if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                        {
                            targetisblockAngels = Quaternion.Euler(20, 0, 0);
                        }
                        else
                        {
                            DetectionPos.transform.localRotation = Quaternion.Euler(-20, 0, 0);
                            ray = new Ray(DetectionPos.transform.position, DetectionPos.forward);
                            if (!Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                            {
                                targetisblockAngels = Quaternion.Euler(-20, 0, 0);
                            }
                        }
                    }
                }
            }
        }
        // Clearing the block lets RotateEvent aim at targetPosition again from the next call.
        if (transform.position.z >= hit1.point.z && isblock == true)
        {
            isblock = false;
        }

    }
    #region "销毁事件"
    private void DestroyEvent()
    {
        // The fish is removed as soon as OBGmanager[0] is ahead of it in z, with no margin.
        if(Vecter3Position.Instance.OBGmanager[0].position.z>transform.position.z)
        {
            Destroy(gameObject);
        }
    }
    #endregion"销毁事件"
}
