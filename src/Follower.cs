/*
 * Drives a computer-controlled racer that moves by translating along its own forward axis each
 * physics step, but only while the isDead flag on the PlayerFlay component of
 * Vecter3Position.Instance.OBGmanager[0] is set. At Start it takes a fixed spawn for its
 * playernum, rolls a base speed and registers its transform in GameDate.Instance.intDistance. Each
 * step first chooses a heading: either toward a point ahead of OBGmanager[0] or toward a prop
 * target. It then applies raycast obstacle avoidance, which overrides that heading while blocked,
 * and then moves. Triggers named "Cube" start a timed speed boost and add to the racer's
 * DiamondNum counter. Hitting a "BG"-tagged collider, or falling 100 units behind, respawns the
 * racer near OBGmanager[0]; PlayerHealth calls AddScore when the run ends.
 */
using UnityEngine;

public class Follower : MonoBehaviour
{

    /// <summary>
    /// Selects the spawn point, Num and which DiamondNum counter on Vecter3Position.Instance this
    /// racer writes; a value matching no case leaves Num at 0, which then counts as a follower
    /// (below 3), and adds no PlayerList entry.
    /// </summary>
    public PlayerNum playernum;

    /// <summary>
    /// Degrees per second used by RotateTowards in both normal steering methods, so a 90° turn
    /// takes 3 s.
    /// </summary>
    float rotateSpeed = 30f;

    /// <summary>
    /// Current speed in units per second; MoveSpeedUp is the cap during a boost, MoveSpeedDown the
    /// level the speed decays back to, and MoveSetSpeed the rolled base.
    /// </summary>
    public float MoveSpeed;
    public float MoveSpeedUp;
    public float MoveSpeedDown;
    public float MoveSetSpeed;
    /// <summary>
    /// Slot number 1 to 8 copied from playernum; below 3 the racer follows OBGmanager[0], 3 or more
    /// it seeks props and respawns to the side rather than behind.
    /// </summary>
    int Num;

    /// <summary>
    /// Set by a "Cube" trigger and cleared only by IsSpeedEvent.
    /// </summary>
    public bool isSpeedUp;
    /// <summary>
    /// True from the first forward-ray hit until the racer's z passes that hit's z; while true,
    /// normal steering is skipped and only the avoidance rotation applies.
    /// </summary>
    bool isblock;
    Vector3 V_Angle;
    Quaternion targetAngels;

    Vector3 TargetPosition;//移动目标点

    /// <summary>
    /// Absolute world rotation picked by RotateIsblockEvent, such as yaw -20°; it is not relative
    /// to the current heading, and it keeps its last value if all four probes are blocked.
    /// </summary>
    Quaternion targetisblockAngels;

    /// <summary>
    /// Only element 0 is used: its local rotation is rewritten before each probe ray.
    /// </summary>
    public Transform[] DetectionPos;//遮挡检测坐标
    Ray ray;
    RaycastHit hit;

    //射线命中目标
    RaycastHit hit1;
    /// <summary>
    /// 技能范围
    /// </summary>
    float SkillRange = 25;
    /// <summary>
    /// Layers whose colliders count as obstacles for every probe ray.
    /// </summary>
    public LayerMask canHitLayerMask;

    Animator AmtPlayer;
    AnimatorType AmType;

    float timeDate;

    /// <summary>
    /// Distance multiplier computed by AddScore; it keeps its previous value (0 at first) when the
    /// racer is under 1500 on z.
    /// </summary>
    float NumD;

    private void Start()
    {
        AmtPlayer = GetComponent<Animator>();
        // Order matters: the spawn must be set before RankEvent hands this transform to the
        // ranking list, and InitSpeed must run before MoveEvent reads the speeds.
        InitEvent();  //初始化方位
        InitSpeed();
        RankEvent();
    }

    private void Update()
    {
        // PlayerStart puts the racer at most 20 units behind OBGmanager[0], so this fires once
        // each time the racer falls back rather than every frame.
        if (transform.position.z <= Vecter3Position.Instance.OBGmanager[0].position.z - 100)
        {
            PlayerStart();
        }
    }

    private void FixedUpdate()
    {
        // While the flag is clear nothing here runs, so the racer neither steers nor moves.
        if (Vecter3Position.Instance.OBGmanager[0].GetComponent<PlayerFlay>().isDead)
        {
            timeDate += Time.deltaTime;

            // At most 400 units ahead of OBGmanager[0] (or anywhere behind it), slots 1 and 2
            // follow and slots 3 and up seek props; farther ahead, every racer follows. Example:
            // reference at z 1000, racer at z 1500, 1500 > 1400, so it follows.
            if (transform.position.z <= Vecter3Position.Instance.OBGmanager[0].transform.position.z + 400)
            {
                if (Num < 3)
                {
                    if (!isblock)
                    {
                        Rotate2Event(); //跟随
                    }
                }
                else
                {
                    if (!isblock)
                    {
                        RotateEvent(); //道具捡取
                    }
                }
            }
            else
            {
                if (!isblock)
                {
                    Rotate2Event(); //跟随
                }
            }
            // Avoidance runs after normal steering, so on the step a block is first detected its
            // 300°/s turn is applied last; MoveEvent then moves along whatever heading results.
            RotateIsblockEvent();
            MoveEvent(); //移动
        }
    }

    public void InitEvent()
    {
        // Each slot has its own fixed spawn: odd slots at negative x, even slots at positive x,
        // each at a different height.
        timeDate = 0;

        switch (playernum)
        {
            case PlayerNum.PlayerNum1:
                transform.position = new Vector3(-30, 40, 0);
                this.Num = 1;
                break;

            case PlayerNum.PlayerNum2:
                transform.position = new Vector3(30, 30, 0);
                this.Num = 2;
                break;

            case PlayerNum.PlayerNum3:
                transform.position = new Vector3(-60, 20, 0);
                Num = 3;
                break;

            case PlayerNum.PlayerNum4:
                transform.position = new Vector3(60, 10, 0);
                Num = 4;
                break;

            case PlayerNum.PlayerNum5:
                transform.position = new Vector3(-90, 0, 0);
                Num = 5;
                break;

            case PlayerNum.PlayerNum6:
                transform.position = new Vector3(90, 50, 0);
                Num = 6;
                break;

            case PlayerNum.PlayerNum7:
                transform.position = new Vector3(-120, 60, 0);
                Num = 7;
                break;

            case PlayerNum.PlayerNum8:
                transform.position = new Vector3(120, 70, 0);
                Num = 8;
                break;

            default:
                break;
        }
        // Faces world +z, the direction all z-distance checks treat as forward.
        transform.localRotation = Quaternion.Euler(0, 0, 0);//朝向
        isSpeedUp = false;
        isblock = false;
    }

    public void InitSpeed()
    {
        // The integer overload of Random.Range excludes the maximum, so the base is a whole number
        // from 35 to 39.
        MoveSetSpeed = Random.Range(35, 40);

        // Example: base 37 and UpSpeed 3 give MoveSpeed 43 and MoveSpeedDown 43; with UpSpeedUp 0,
        // MoveSpeedUp is 63. A finished boost therefore decays back exactly to the starting speed.
        MoveSpeed = MoveSetSpeed + GameDate.Instance.UpSpeed * 2;
        MoveSpeedUp = MoveSetSpeed + GameDate.Instance.UpSpeed * 2 + 20 + GameDate.Instance.UpSpeedUp;
        MoveSpeedDown = MoveSetSpeed + GameDate.Instance.UpSpeed * 2;
    }

    public void MoveEvent()
    {
        // A boost accelerates at 20 units/s² until the speed exceeds MoveSpeedUp; without a boost
        // it decays at 4 units/s² down to MoveSpeedDown. Example: 43 to 63 takes about 1 s, and
        // the way back about 5 s.
        if (isSpeedUp)
        {
            if (MoveSpeed <= MoveSpeedUp)
            {
                MoveSpeed += Time.deltaTime * 20;
            }
            else
            {
                // This runs every physics step while above the cap, so several IsSpeedEvent calls
                // get queued; each just clears the boost again, and the next pickup cancels them.
                Invoke("IsSpeedEvent", 10);
            }
        }
        else
        {
            if (MoveSpeed > MoveSpeedDown)
            {
                MoveSpeed -= Time.deltaTime * 4;
            }
        }
        // Space.Self moves along the current heading, so every steering rotation changes the
        // direction of travel.
        transform.Translate(Vector3.forward * MoveSpeed * Time.deltaTime, Space.Self);
    }

    private void IsSpeedEvent()
    {
        // The animator flag is cleared 4 s later through AnimatorPlayerEvent, which reads AmType
        // when it runs. If a new pickup sets SpeedUp in between, that delayed call sets IsSpeedUp
        // true instead.
        isSpeedUp = false;
        AmType = AnimatorType.Normal;
        Invoke("AnimatorPlayerEvent", 4);
    }

    private void AnimatorPlayerEvent()
    {
        // StartPlayer and Diving leave the animator untouched.
        switch (AmType)
        {
            case AnimatorType.StartPlayer:
                break;
            case AnimatorType.Diving:
                break;
            case AnimatorType.Normal:
                AmtPlayer.SetBool("IsSpeedUp", false);
                break;
            case AnimatorType.SpeedUp:
                AmtPlayer.SetBool("IsSpeedUp", true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 移动目标点设置
    /// </summary>
    public void TargetPositionEvent()
    {
        // Points the steering target at the first PropPosition entry.
        TargetPosition = Vecter3Position.Instance.PropPosition[0].PropPosition;
    }

    public void RotateEvent()
    {
        // Once the target lies behind the racer on z, Vecter3Position.PropEvent supplies a new one
        // based on the current position.
        if (TargetPosition.z < transform.position.z)
        {
            TargetPosition = Vecter3Position.Instance.PropEvent(transform.position);
        }
        // The racer turns only if some prop lies at least 100 units ahead; the loop stops at the
        // first such prop but always turns toward TargetPosition. Example: racer at z 500 and
        // props at 550 and 620: the second qualifies, so it turns toward TargetPosition; with
        // none, the heading stays as is.
        for (int i = 0; i < Vecter3Position.Instance.PropPosition.Count; i++)
        {
            if (Vecter3Position.Instance.PropPosition[i].PropPosition.z >= transform.position.z + 100)
            {
                V_Angle = TargetPosition - transform.position;//设置朝向
                targetAngels = Quaternion.LookRotation(V_Angle);
                transform.rotation = Quaternion.RotateTowards(transform.rotation, targetAngels, rotateSpeed * Time.deltaTime);
                break;
            }
        }
    }

    private void Rotate2Event()
    {
        // The aim point shares OBGmanager[0]'s x and y and lies 1000 units ahead of it on z, so
        // followers drift into its lane while heading forward.
        V_Angle = Vecter3Position.Instance.OBGmanager[0].position + new Vector3(0, 0, 1000) - transform.position;//设置朝向
        targetAngels = Quaternion.LookRotation(V_Angle);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, targetAngels, rotateSpeed * Time.deltaTime);
    }

    public void OnCollisionEnter(Collision other)
    {
        // Freezes the racer in place: animator off, child qsy02 shown instead of qsy01 and speed
        // zeroed. Steering still runs while stopped, and PlayerStart restores everything after 1.5
        // s.
        if (other.transform.tag == "BG")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            transform.Find("qsy02").gameObject.SetActive(true);
            transform.Find("qsy01").gameObject.SetActive(false);
            MoveSpeed = 0;

            Invoke("PlayerStart", 1.5f);
        }
        else if (other.transform.name == "Cube(Clone)")
        {

        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only an object named exactly "Cube" counts. Cancelling pending IsSpeedEvent calls keeps
        // an older timer from ending this new boost early, and each pickup adds 140 to the slot's
        // counter.
        if (other.transform.name == "Cube")
        {
            isSpeedUp = true;
            CancelInvoke("IsSpeedEvent");
            AmType = AnimatorType.SpeedUp;
            AnimatorPlayerEvent();

            switch (playernum)
            {
                case PlayerNum.PlayerNum1:
                    Vecter3Position.Instance.DiamondNum1 += 140;
                    break;
                case PlayerNum.PlayerNum2:
                    Vecter3Position.Instance.DiamondNum2 += 140;
                    break;
                case PlayerNum.PlayerNum3:
                    Vecter3Position.Instance.DiamondNum3 += 140;
                    break;
                case PlayerNum.PlayerNum4:
                    Vecter3Position.Instance.DiamondNum4 += 140;
                    break;
                case PlayerNum.PlayerNum5:
                    Vecter3Position.Instance.DiamondNum5 += 140;
                    break;
                case PlayerNum.PlayerNum6:
                    Vecter3Position.Instance.DiamondNum6 += 140;
                    break;
                case PlayerNum.PlayerNum7:
                    Vecter3Position.Instance.DiamondNum7 += 140;
                    break;
                case PlayerNum.PlayerNum8:
                    Vecter3Position.Instance.DiamondNum8 += 140;
                    break;
            }
        }
        else if (other.transform.name == "Cube(Clone)")
        {

        }
    }

    /// <summary>
    /// Slots 3 and up reappear 40 units ahead of OBGmanager[0] and 60 to the side opposite its x
    /// sign (reference x 15 gives x -45); the others reappear 20 behind. Speed resets to the
    /// unboosted level, but isSpeedUp is left as it is, so an active boost keeps climbing from
    /// there.
    /// </summary>
    public void PlayerStart()
    {
        GetComponent<Animator>().enabled = true;
        transform.Find("qsy01").gameObject.SetActive(true);
        transform.Find("qsy02").gameObject.SetActive(false);

        if (Num >= 3)
        {
            if (Vecter3Position.Instance.OBGmanager[0].position.x >= 0)
            {
                transform.position = Vecter3Position.Instance.OBGmanager[0].position + new Vector3(-60, 0, 40);
            }
            else
            {
                transform.position = Vecter3Position.Instance.OBGmanager[0].position + new Vector3(60, 0, 40);
            }
        }
        else
        {
            transform.position = Vecter3Position.Instance.OBGmanager[0].position + new Vector3(0, 0, -20);
        }

        MoveSpeed = MoveSetSpeed + GameDate.Instance.UpSpeed * 2;
    }

    /// <summary>
    /// A 20-unit forward ray detects a block. The escape is then chosen by probing 25 units at yaw
    /// -20°, yaw +20°, pitch +20° (downward) and pitch -20° (upward); on negative x the two yaw
    /// probes swap order. The first clear probe sets targetisblockAngels.
    /// </summary>
    public void RotateIsblockEvent()
    {
        // Resets the probe to straight ahead, because the previous step may have left it turned by
        // a side probe.
        DetectionPos[0].transform.localRotation = Quaternion.Euler(0, 0, 0);

        ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
        if (Physics.Raycast(ray, out hit, 20, canHitLayerMask))
        {
            if (!isblock)
            {
                // Only the first hit of a block is kept, so the block lasts until the racer passes
                // that point's z, even if later probes hit other things.
                hit1 = hit;
                isblock = true;
            }

            if (transform.position.x >= 0)
            {
                DetectionPos[0].transform.localRotation = Quaternion.Euler(0, -20, 0);
                ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                {
                    DetectionPos[0].transform.localRotation = Quaternion.Euler(0, 20, 0);
                    ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                    if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                    {
                        DetectionPos[0].transform.localRotation = Quaternion.Euler(20, 0, 0);
                        ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                        if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                        {
                            DetectionPos[0].transform.localRotation = Quaternion.Euler(-20, 0, 0);
                            ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                            if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                            {

                            }
                            else
                            {
                                targetisblockAngels = Quaternion.Euler(-20, 0, 0);
                            }
                        }
                        else
                        {
                            targetisblockAngels = Quaternion.Euler(20, 0, 0);
                        }
                    }
                    else
                    {
                        targetisblockAngels = Quaternion.Euler(0, 20, 0);
                    }
                }
                else
                {
                    targetisblockAngels = Quaternion.Euler(0, -20, 0);
                }
            }
            else
            {
                DetectionPos[0].transform.localRotation = Quaternion.Euler(0, 20, 0);
                ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                {
                    DetectionPos[0].transform.localRotation = Quaternion.Euler(0, -20, 0);
                    ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                    if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                    {
                        DetectionPos[0].transform.localRotation = Quaternion.Euler(20, 0, 0);
                        ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                        if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                        {
                            DetectionPos[0].transform.localRotation = Quaternion.Euler(-20, 0, 0);
                            ray = new Ray(DetectionPos[0].transform.position, DetectionPos[0].forward);//发射一条射线
                            if (Physics.Raycast(ray, out hit, SkillRange, canHitLayerMask))
                            {

                            }
                            else
                            {
                                targetisblockAngels = Quaternion.Euler(-20, 0, 0);
                            }
                        }
                        else
                        {
                            targetisblockAngels = Quaternion.Euler(20, 0, 0);
                        }
                    }
                    else
                    {
                        targetisblockAngels = Quaternion.Euler(0, -20, 0);
                    }
                }
                else
                {
                    targetisblockAngels = Quaternion.Euler(0, 20, 0);
                }
            }
        }
        if (isblock)
        {
            // At 300°/s a 20° correction takes about 0.07 s, much faster than normal steering at
            // 30°/s.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetisblockAngels, 300 * Time.deltaTime);
        }

        // hit1 keeps its default point until a first hit, but the isblock check stops that from
        // ending a block early.
        if (transform.position.z >= hit1.point.z && isblock)
        {
            isblock = false;
        }
    }

    /// <summary>
    /// Registers this racer once per scene load, under the slot's name string and its transform, in
    /// the list GameOverPanel later walks to build the ranking.
    /// </summary>
    public void RankEvent()
    {
        switch (playernum)
        {
            case PlayerNum.PlayerNum1:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum1", transform, Vecter3Position.Instance.DiamondNum1));
                break;
            case PlayerNum.PlayerNum2:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum2", transform, Vecter3Position.Instance.DiamondNum2));
                break;
            case PlayerNum.PlayerNum3:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum3", transform, Vecter3Position.Instance.DiamondNum3));
                break;
            case PlayerNum.PlayerNum4:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum4", transform, Vecter3Position.Instance.DiamondNum4));
                break;
            case PlayerNum.PlayerNum5:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum5", transform, Vecter3Position.Instance.DiamondNum5));
                break;
            case PlayerNum.PlayerNum6:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum6", transform, Vecter3Position.Instance.DiamondNum6));
                break;
            case PlayerNum.PlayerNum7:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum7", transform, Vecter3Position.Instance.DiamondNum7));
                break;
            case PlayerNum.PlayerNum8:
                GameDate.Instance.intDistance.Add(new PlayerList("PlayerNum8", transform, Vecter3Position.Instance.DiamondNum8));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// With k = (int)(z / 1500): k = 1 gives NumD 1, and k &gt; 1 gives 1 plus (i + 2) / 1.5 for i
    /// from 0 to k - 2. Example: z 4600, k 3, NumD = 1 + 1.333 + 2 = 4.333.
    /// </summary>
    public void AddScore()
    {
        if ((int)(transform.position.z / 1500) == 1)
        {
            NumD = 1;
        }
        else if ((int)(transform.position.z / 1500) > 1)
        {
            NumD = 1;
            for (int i = 0; i < (int)(transform.position.z / 1500) - 1; i++)
            {
                NumD += (i + 2) / 1.5f;
            }
        }

        switch (playernum)
        {
            case PlayerNum.PlayerNum1:
                // The cast applies before the multiplication, so the fraction is dropped first:
                // NumD 4.333 adds 4 × 950 = 3800.
                Vecter3Position.Instance.DiamondNum1 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum2:
                Vecter3Position.Instance.DiamondNum2 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum3:
                Vecter3Position.Instance.DiamondNum3 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum4:
                Vecter3Position.Instance.DiamondNum4 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum5:
                Vecter3Position.Instance.DiamondNum5 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum6:
                Vecter3Position.Instance.DiamondNum6 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum7:
                Vecter3Position.Instance.DiamondNum7 += (int)NumD * 950;
                break;
            case PlayerNum.PlayerNum8:
                Vecter3Position.Instance.DiamondNum8 += (int)NumD * 950;
                break;
            default:
                break;
        }
    }
}
