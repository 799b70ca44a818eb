/*
 * Drives a first-person archery shot from aiming through flight to the hit or miss. FixedUpdate
 * reads pointer position and button state from UserInput each physics step, and checkfun then
 * chooses the phase. While the button is held, mousedown zooms and steers the main camera. After
 * the zoom completes and the button is released, shootArrow clones the arrow once, and arrowFlight
 * plus Cam2Rota then move the clone and a chase camera every step. The triggerArrow component on
 * the clone reports a collision through the static arrowTrigger and triggerObj fields. After that,
 * a hit on a "targetCam" object runs the timed hit sequence before resetFight, while any other
 * collider calls resetFight at once.
 */
using UnityEngine;
using LuaFramework;

/// <summary>
/// Attached to the cloned arrow, and Cam2Rota enables it during flight. It talks to ArrowNum only
/// through ArrowNum's static fields.
/// </summary>
public class triggerArrow : MonoBehaviour{ 
    void Start(){
    }

    void Update()
    {
    }

	//碰撞代码
	void OnTriggerEnter(Collider other)
	{
		// The collider named "paonan_site" is skipped; any other collider counts as contact.
		// triggerObj must be set alongside the flag because checkfun reads its tag on the next
		// step.
		if (other.gameObject.name != "paonan_site") {
			ArrowNum.arrowTrigger = false;
			ArrowNum.triggerObj = other.gameObject;
		}
	}

}


public class ArrowNum : MonoBehaviour
{

    #region 旧的初始化参数
    private float times_1 = 0.1f;
    /// <summary>
    /// Main camera pitch in degrees as rotatefun tracks it, starting at 360 (level). rotatefun lets
    /// it rise while below 370 and fall while above 341. resetFight restores it to 360.
    /// </summary>
    private float ROTAX = 360f;

    //人物是否刚登录
    private bool isposi = true;

    /// <summary>
    /// 来两个跟随镜头的随机出现概率
    /// </summary>
    [Tooltip("两个跟随镜头的随机出现概率0~10")]
    public int moveRandom;


    /// <summary>
    /// 跟随镜头1的初始位置
    /// </summary>
    [Tooltip("跟随镜头1的初始位置")]
    public Vector3 movecam = new Vector3(-1.3f, 0.95f, 4f);
    /// <summary>
    /// 跟随镜头1的初始旋转
    /// </summary>
    [Tooltip("跟随镜头1的初始旋转")]
    public Vector3 movecamRota = new Vector3(0f, 60f, 0f);
    /// <summary>
    /// 跟随镜头2的初始位置
    /// </summary>
    [Tooltip("跟随镜头2的初始位置")]
    public Vector3 movecam2 = new Vector3(0.1f, 1f, 1.412001f);
    /// <summary>
    /// 跟随镜头2的初始旋转
    /// </summary>
    [Tooltip("跟随镜头2的初始旋转")]
    public Vector3 movecam2Rota = new Vector3(30f, 0f, 0f);
    /// <summary>
    /// 是否慢镜头
    /// </summary>
    [Tooltip("是否慢镜头")]
    public bool slowMotion;
    /// <summary>
    /// 慢镜头的初始位置
    /// </summary>
    [Tooltip("慢镜头的初始位置")]
    public Vector3 slowcam = new Vector3(-2f, 0.328f, 1f);
    /// <summary>
    /// 慢镜头的初始旋转
    /// </summary>
    [Tooltip("慢镜头的初始旋转")]
    public Vector3 slowcamRota = new Vector3(0f, 70f, 0f);
    /// <summary>
    /// 延迟跟随时间原跟随时间镜头1:0.12,镜头2:0.05,慢镜头:0 
    /// </summary>
    [Tooltip("延迟跟随时间原跟随时间镜头1:0.12,镜头2:0.05,慢镜头:0 ")]
    public float delayMove;
    /// <summary>
    /// 跟随镜头初始速度
    /// </summary>
    [Tooltip("跟随镜头初始速度")]
    public float newSpeedlerp = 0.1f;
    /// <summary>
    /// 跟随镜头最低速度
    /// </summary>
    [Tooltip("跟随镜头最低速度")]
    public float Minspeedlerp = 0.04f;
    /// <summary>
    /// 跟随镜头递减速度
    /// </summary>
    [Tooltip("跟随镜头递减速度")]
    public float decreaseSpeedlerp = 0.001f;
    /// <summary>
    /// 跟随镜头Z轴速度
    /// </summary>
    [Tooltip("跟随镜头Z轴速度")]
    public float newZstep;
    /// <summary>
    /// 跟随镜头Z轴递减速度
    /// </summary>
    [Tooltip("跟随镜头Z轴递减速度")]
    public float decreaseZstep;
    /// <summary>
    /// 跟随镜头Y轴速度
    /// </summary>
    [Tooltip("跟随镜头Y轴速度")]
    public float newYstep = 0.1f;
    /// <summary>
    /// 跟随镜头Y轴递减速度
    /// </summary>
    [Tooltip("跟随镜头Y轴递减速度")]
    public float decreaseYstep = 0.001f;
    /// <summary>
    /// 命中后停留多长时间后镜头摆正（单位：秒）
    /// </summary>
    [Tooltip("命中后停留多长时间后镜头摆正（单位：秒）")]
    public float hitStopTime = 0.4f;

    /// <summary>
    /// 跟随镜头摆正移动速度
    /// </summary>
    [Tooltip("跟随镜头摆正移动速度")]
    public float justSpeedlerp = 0.07f;
    /// <summary>
    /// 摆正后停留时长
    /// </summary>
    [Tooltip("摆正后停留时长")]
    public float justStopTime = 2.5f;
    /// <summary>
    /// 箭基础速度
    /// </summary>
    [Tooltip("箭基础速度")]
    public float arrowlerp = 0.5f;
    /// <summary>
    /// 箭最大速度
    /// </summary>
    [Tooltip("箭最大速度")]
    public float arrowlerpMax = 0.05f;
    /// <summary>
    /// 自转的速度
    /// </summary>
    [Tooltip("自转的速度")]
    public float rotationSpeed;
    /// <summary>
    /// beizier曲线参数
    /// </summary>
    [Tooltip("bezier曲线参数")]
    public float[] bezier = new float[4];
    /// <summary>
    /// Number of flight steps taken so far, starting at 1. It is the variable in the quadratic
    /// arrow speed, and resetFight puts it back to 1.
    /// </summary>
    private int frameTime = 1;

    /// <summary>
    /// 参数A
    /// </summary>
    [Tooltip("参数A")]
    public float floatA = 0.4f;

    /// <summary>
    /// 参数B
    /// </summary>
    [Tooltip("参数B")]
    public float floatB = 0.4f;

    /// <summary>
    /// 当速度达到这个值后恢复正常速度
    /// </summary>
    [Tooltip("当速度达到这个值后恢复正常速度")]
    public float endSpeed;

    /// <summary>
    /// 特效速度
    /// </summary>
    [Tooltip("特效速度")]
    public float shaderSpeed = 1f;

    /// <summary>
    /// 上下的偏移变量
    /// </summary>
    [Tooltip("上下的偏移变量")]
    public float YexcursionStep = 0.01f;
    /// <summary>
    /// 左的偏移变量
    /// </summary>
    [Tooltip("左的偏移变量")]
    public float ZexcursionStepL = 0.01f;
    /// <summary>
    /// 右的偏移变量
    /// </summary>
    [Tooltip("右的偏移变量")]
    public float ZexcursionStepR = 0.01f;

    /// <summary>
    /// 上下的偏移变量递减速度
    /// </summary>
    [Tooltip("上下的偏移变量递减速度")]
    public float YEStepDecrease = 0.0001f;
    /// <summary>
    /// 左的偏移变量递减速度
    /// </summary>
    [Tooltip("左的偏移变量递减速度")]
    public float ZEStepDecreaseL = 0.0001f;
    /// <summary>
    /// 右的偏移变量递减速度
    /// </summary>
    [Tooltip("右的偏移变量递减速度")]
    public float ZEStepDecreaseR = 0.0001f;
    #endregion

    #region 参数个数
    /// <summary>
    /// Start finds all of these by hierarchy path except arrow, which is the per-shot clone made in
    /// shootArrow.
    /// </summary>
    private GameObject camObj, moveCameraObj, arrowObj, arrowshader, baozha, tuowei, characterObj, arrow, miaozhunqiu;
    private float Zstep;        // 跟随镜头左右速度
    private float speedlerp = 0.1f;   // 跟随镜头前进速度
    private float Ystep = 0.1f;       // 跟随镜头上下速度

    private Camera camera1;
    private Vector2 userPosi;   // 当前帧位置
    private Vector2 oldposi;    // 旧位置
    private bool clickBool;
    private Vector3 arrowoldPos;    // 箭初始位置

    private Animator role;             // 人物动作
    private Animator roleBow;          // 弓动作
    private float timenum = 0;
    private float timenum1 = 0;

    private bool isplay;

    /// <summary>
    /// newarrow and isMoveCam let their branches in checkfun run once per shot, and resetFight sets
    /// both back to true.
    /// </summary>
    private bool newarrow = true;           // 新的箭(一箭的状态)
    private bool isMoveCam = true;

    /// <summary>
    /// Y方向偏移量(上、下)
    /// </summary>
    private float Yexcursio;
    /// <summary>
    /// Z方向偏移量(左、右)
    /// </summary>
    private float Zexcursio;
    private GameObject shaderLight, shaderZhuan, roleObj;
    /// <summary>
    /// 箭的方向
    /// </summary>
    private Vector3 dir1;
    /// <summary>
    /// 时间偏移量
    /// </summary>
    private float timescalAdd = 0;
    /// <summary>
    /// 移动距离偏移量
    /// </summary>
    private float timegoAdd = 0;
    /// <summary>
    /// 移动距离
    /// </summary>
    private float out_value = 0;
    /// <summary>
    /// 命中后镜头是否开始摆正，只有当停留时间到了之后才会开启
    /// </summary>
    private bool camMoveTBool;
    /// <summary>
    /// Each of these flags lets one action in HitTargetTime run a single time per hit.
    /// </summary>
    private bool hitIsOne = true;
    private bool hitIsOne2 = true;
    #endregion

    #region 镜头2参数
    /// <summary>
    /// Time.time when the post-hit camera move begins. CamMove divides the time elapsed since then
    /// by 20 to get its rotation blend factor.
    /// </summary>
    private float _timeStartedLerping;
    private Vector3 camera2Origin1;
    /// <summary>
    /// Set by Cam2moveTime1. It lets checkfun start calling Cam2Rota once delayMove has passed.
    /// </summary>
    private bool camMoveBool;

    #endregion

    #region 射中目标时候的参数
    /// <summary>
    /// 射中目标的对象
    /// </summary>
    public static GameObject triggerObj;
    /// <summary>
    /// 是否射中目标
    /// </summary>
    public static bool arrowTrigger = true;
    #endregion

    #region start/update

    /// <summary>
    /// Copies the Inspector starting values into the working fields, which resetFight copies again
    /// after every shot. Every lookup is by exact hierarchy path, so a renamed object makes Find
    /// return null and the chained GetComponent calls here throw.
    /// </summary>
    void Start()
    {
        Yexcursio = YexcursionStep;
        // Cam2moveTime1 overwrites this before Cam2Rota first reads it.
        Zexcursio = ZEStepDecreaseR;
        Zstep = newZstep;
        Ystep = newYstep;
        speedlerp = newSpeedlerp;

        camObj = GameObject.Find("MainCamera");
        moveCameraObj = GameObject.Find("MainCamera/Camera2");
        arrowObj = GameObject.Find("MainCamera/paonan/paonan_jian");
        arrowshader = GameObject.Find("MainCamera/paonan/paonan_jian/arrow");
        baozha = GameObject.Find("MainCamera/paonan/paonan_jian/1");
        tuowei = GameObject.Find("MainCamera/paonan/paonan_jian/Tral");
        characterObj = GameObject.Find("paonan");
        role = GameObject.Find("MainCamera/paonan/Arm_Man_WZL").GetComponent<Animator>();
        roleObj = GameObject.Find("MainCamera/paonan/Arm_Man_WZL");
        roleBow = GameObject.Find("MainCamera/paonan/Arm_Man_WZL/Bone_GD_gong/Weapon_01_G/Weapon_01_G").GetComponent<Animator>();
        miaozhunqiu = GameObject.Find("MainCamera/paonan/Arm_Man_WZL/Bone_GD_gong/Weapon_01_G/Weapon_01_G/Weapon_01_M/Weapon_01_M/Bone_MiaoZhunDian");
        camera1 = camObj.GetComponent<Camera>();
        // The flight camera starts off, so the main camera shows the aiming view. Its enabled
        // state is also the switch checkfun tests to tell aiming from flight.
        moveCameraObj.GetComponent<Camera>().enabled = false;
        shaderLight = arrowshader.transform.FindChild("1/light").gameObject;
        shaderZhuan = arrowshader.transform.FindChild("1/zhuanzhuan").gameObject;
        // The arrow effects stay hidden until shootArrow moves them onto the clone and activates
        // them.
        arrowshader.SetActive(false);
        baozha.SetActive(false);
        tuowei.SetActive(false);
    }

    /// <summary>
    /// Runs once per fixed step. Arrow and chase-camera motion are per call rather than per second,
    /// so lowering Time.timeScale makes these calls less frequent in real time, and that is what
    /// makes the flight look slow.
    /// </summary>
    void FixedUpdate()
    {
        userPosi = UserInput.GetPosi();
        clickBool = UserInput.GetClick();
        checkfun(userPosi, clickBool);
    }
    #endregion

    private void checkfun(Vector2 posi, bool click)
    {
        int layerMask = 1 << LayerMask.NameToLayer("Default");
        RaycastHit hit;

        // The Ray constructor takes a direction as its second argument, so the direction is set
        // again on the next line to the normalized vector from camera to aiming bone.
        Ray ray = new Ray(camObj.transform.position, miaozhunqiu.transform.position);
        ray.direction = Vector3.Normalize(miaozhunqiu.transform.position - camObj.transform.position);
        // Only the Default layer is tested. The hit is used only to draw a red debug line in the
        // Scene view.
        bool isCollider2 = Physics.Raycast(ray, out hit, 50000, layerMask);
        if (isCollider2)
        {
            Debug.DrawLine(camObj.transform.position, hit.point, Color.red);
        }

        #region 瞄准设置
        // Once the flight camera is enabled, the else branch runs even with the button still held,
        // so a shot in progress cannot be interrupted by aiming.
        if (click && !moveCameraObj.GetComponent<Camera>().enabled)
        {
            mousedown(posi);
        }
        else if (!click || moveCameraObj.GetComponent<Camera>().enabled)
        {
            // isplay becomes true only after the aiming zoom reaches 50 degrees. A release before
            // that falls through to the !isposi branch and no arrow is fired.
            if (isplay)
            {
                // Runs on the first step after release: the clone is created and the view switches
                // to the flight camera.
                if (newarrow)
                {
                    shootArrow();
                    newarrow = false;
                }

                if (arrowTrigger)
                {

                    {
                        // The trailing 0 is overwritten inside arrowFlight.
                        arrowFlight(arrow, dir1, 0);

                        // Starts the slow-motion chase camera once per shot and zeroes timenum, so
                        // it measures the delay before Cam2Rota.
                        if (isMoveCam)
                        {
                            Cam2moveTime();

                            timenum = 0;
                            isMoveCam = false;
                        }
                        if (camMoveBool)
                        {
                            timenum += Time.deltaTime;

                            // timenum adds up scaled fixed-step time, so delayMove counts in
                            // slowed game time. At timeScale 0.5 it lasts twice as long in real
                            // time.
                            if (timenum >= delayMove)
                            {
                                Cam2Rota();
                            }
                        }
                    }
                    return;
                }
                else if (triggerObj.transform.tag == "targetCam")
                {
                    //射中目标时血瓣特效
                    arrowshader.transform.localPosition = new Vector3(0, 1000, 0);
                    // On a target hit, the flight effect is hidden. The clone is then parented to
                    // the target so it follows the target's movement.
                    arrowshader.SetActive(false);

                    arrow.transform.SetParent(triggerObj.transform);
                    Transform Barrow = arrow.transform.FindChild("R_DLRB_jian/Bone_jiantou");

                    reverseArrow(triggerObj.transform, Barrow.transform, arrow.transform, dir1);

                    // timenum1 is game time since the hit. The sequence below starts after 0.05 s,
                    // the camera starts returning at 0.05 + hitStopTime, and the reset comes after
                    // justStopTime + hitStopTime + 0.05. With the defaults these are 0.05 s, 0.45
                    // s and 2.95 s.
                    timenum1 = timenum1 + Time.deltaTime;
                    if (timenum1 > 0.05)
                    {
                        HitTargetTime();
                        if (camMoveTBool)
                        {
                            CamMove();
                            if (timenum1 > justStopTime + hitStopTime + 0.05)
                            {
                                resetFight();
                            }
                        }
                    }
                }
                else
                {
                    // A miss (ground, wall, any collider not tagged "targetCam") ends the shot at once.
                    resetFight();
                }
            }
            else if (!isposi) //人物登录
            {
                // Covers a release before the zoom finished. The draw animation and field of view
                // are restored, and isposi is set back so the next press replays the draw.
                role.SetInteger("AnimState", 2);
                roleBow.SetInteger("AnimState", 2);
                camera1.fieldOfView = 60;
                isposi = true;
                timenum = 0;
            }
        }
        #endregion
    }

    /// <summary>
    /// 三次贝塞尔曲线在某一轴上的取值
    /// </summary>   
    /// <param name="t">控制参数t</param>
    /// <param name="a">曲线开始坐标中的x或者y轴</param>
    /// <param name="b">曲线控制点中的x或者y轴</param>
    /// <param name="c">曲线控制点中的x或者y轴</param>
    /// <param name="d">曲线结束坐标中的x或者y轴</param>
    /// <returns></returns>
    private float bezier3(float a, float b, float c, float d, float t)
    {
        // u is 1 - t. For example, t = 0.5 gives weights 0.125, 0.375, 0.375 and 0.125 for a, b, c
        // and d.
        float u = 1f - t;
        float u2 = u * u;
        float u3 = u * u * u;
        float t2 = t * t;
        float t3 = t * t * t;
        // Cubic Bezier: a(1-t)^3 + 3b(1-t)^2 t + 3c(1-t) t^2 + d t^3. At t=0 the result is a, at
        // t=1 it is d.
        return (float)(a * u3 + 3.0 * b * u2 * t + 3.0 * c * u * t2 + d * t3);
    }

    /// <summary>
    /// 箭命中目标时的时间控制
    /// </summary>
    private void HitTargetTime()
    {
        // Restores normal speed after the flight, because Cam2Rota may have left the time scale
        // anywhere near 1.
        Time.timeScale = 1;

        // Puts the clone's inner animator in state 1; resetFight later sets it to state 2.
        arrow.transform.FindChild("Weapon_01_J/Weapon_01_J").GetComponent<Animator>().SetInteger("AnimState", 1);
        tuowei.SetActive(false);
        if(hitIsOne)
        {
            triggerArrow1();
            hitIsOne = false;
        }

        // Waits until hitStopTime has passed after the 0.05 s start. CamMoveTime then sets
        // camMoveTBool, which makes checkfun begin calling CamMove.
        if (timenum1 > 0.05 + hitStopTime && hitIsOne2)
        {
            CamMoveTime();
            hitIsOne2 = false;
        }
    }

    #region 箭一触碰到就要执行的方法（此方法只运行一次）
    /// <summary>
    /// 箭一触碰到就要执行的方法
    /// </summary>
    private void triggerArrow1()
    {
        //播放烟雾粒子特效
        baozha.SetActive(true);
        // Stopping first makes Play restart the smoke from its beginning even if it was already
        // running.
        baozha.GetComponent<ParticleSystem>().Stop();
        baozha.GetComponent<ParticleSystem>().Play();
    }
    #endregion

    #region 箭后置镜头开始用的方法
    /// <summary>
    /// 箭后置镜头开始用的方法
    /// </summary>
    private void CamMoveTime()
    {
        //后置镜头移动到设置后旋转90度

        Time.timeScale = 1;

        //摄像机自身坐标系
        Quaternion rota = Quaternion.Euler(moveCameraObj.transform.eulerAngles.y, moveCameraObj.transform.eulerAngles.x, 0);


        //箭矢命中后的位置
        Vector3 targetDir = arrow.transform.position;
        //计算镜头最终的位置
        camera2Origin1 = rota * new Vector3(-2, 0, 0) + targetDir;
        //z方向的数值不是箭命中点的数值,所以将它改成箭命中点的数值
        camera2Origin1 = new Vector3(camera2Origin1.x, camera2Origin1.y, targetDir.z);
        // The camera target is 2 units along the rotated local x from the arrow's current
        // position, with z then replaced by the arrow's z. CamMove lerps toward it, timing the
        // rotation from the moment recorded here.
        _timeStartedLerping = Time.time;

        camMoveTBool = true;
    }
    #endregion

    #region 箭飞行中的镜头开始方法
    /// <summary>
    /// 箭飞行中的镜头开始方法
    /// </summary>
    private void Cam2moveTime()
    {
        // Slow motion drops the time scale to 0.2, and otherwise it is 0.5. Cam2Rota then raises
        // it by 0.02 each step.
        moveCameraObj.GetComponent<Camera>().fieldOfView = 60;
        if (slowMotion)
        {
            //慢镜头
            Time.timeScale = 0.2f;
        }
        else
        {
            Time.timeScale = 0.5f;
        }

        // Clears the per-shot counters before Cam2moveTime1 enables the chase.
        timescalAdd = 0;
        timegoAdd = 0;
        out_value = 0;
        times_1 = 0.1f;
        Cam2moveTime1();
    }
    #endregion

    #region 箭后置镜头开始移动的方法运行的方法/触碰到目标物运行的方法
    /// <summary>
    /// 箭后置镜头开始移动的方法运行的方法
    /// </summary>
    private void CamMove()
    {
        // Each call moves the camera this fraction of the remaining distance. With 0.07, about 7%
        // of the gap closes per step, so the approach slows as it nears camera2Origin1.
        speedlerp = justSpeedlerp;
        float normalVal = Time.time - _timeStartedLerping;
        float vec = normalVal / 20;
        // The rotation blend grows with time: 1 s in it is 0.05, and at 20 s CamMove stops.
        // resetFight usually comes about 2.5 s after CamMove starts, so vec stays near 0.125 or
        // below.
        if (vec >= 1)
        {
            return;
        }
        //移动（Vector3.Lerp后2位单位数越大移动速度越快）
        moveCameraObj.transform.position = Vector3.Lerp(moveCameraObj.transform.position, camera2Origin1, speedlerp);
        //旋转
        moveCameraObj.transform.rotation = Quaternion.Lerp(moveCameraObj.transform.rotation, Quaternion.Euler(0, 90, 0), vec);
    }
    #endregion

    #region 箭飞行中的镜头开始执行的方法
    /// <summary>
    /// 箭飞行中的镜头开始执行的方法
    /// </summary>
    private void Cam2moveTime1()
    {
        //慢镜头时视野会变小
        if (slowMotion)
        {
            // Slow motion narrows the view to 40 degrees. Cam2Rota widens it by 0.1 per step, so
            // reaching 60 takes about 200 steps.
            moveCameraObj.GetComponent<Camera>().fieldOfView = 40;
        }
        // resetFight sets the main camera's yaw to 90, so yaw above 90 means the shot was aimed
        // right of center and selects the right-hand step.
        if (camObj.transform.eulerAngles.y - 90 > 0)
        {
            Zexcursio = ZexcursionStepR;
        }
        else
        {
            Zexcursio = ZexcursionStepL;
        }
        camMoveBool = true;
    }
    #endregion

    #region 箭飞行中镜头开始执行方法的执行的方法
    private void Cam2Rota()
    {
        // Enables the clone's triggerArrow component, the collision reporter.
        arrow.GetComponent<triggerArrow>().enabled = true;

        // Climbs 0.02 per step while at or below 1. From 0.5 that takes about 25 steps.
        if (Time.timeScale <= 1)
            Time.timeScale += 0.02f;
        if (moveCameraObj.GetComponent<Camera>().fieldOfView < 60)
        {
            moveCameraObj.GetComponent<Camera>().fieldOfView += 0.1f;
        }

        Transform Barrow = arrow.transform.FindChild("R_DLRB_jian/Bone_jiantou");

        // After contact, the chase stops moving and only speedlerp is set.
        if (!arrowTrigger)
        {
            speedlerp = 0.07f;
            return;
        }
        Ystep -= decreaseYstep;
        Zstep -= decreaseZstep;

        // speedlerp shrinks by decreaseSpeedlerp each step but stops once it is no longer above
        // Minspeedlerp. With the defaults 0.1 → 0.04 that takes about 60 steps.
        if (speedlerp > Minspeedlerp)
        {
            speedlerp -= decreaseSpeedlerp;
        }
        //箭速度增加值
        float count = arrowlerp + frameTime * frameTime * floatA + frameTime * floatB;


        // Same speed formula and cap as arrowFlight, so the camera's step scales with the arrow's.
        if (count >= arrowlerpMax || count >= endSpeed)
        {
            count = arrowlerpMax;
        }

        // For example, a pitch of 350 becomes -10 degrees, and sin(-10°) is about -0.174.
        float camerax = 0;
        if (camObj.transform.eulerAngles.x > 300)
        {
            camerax = camObj.transform.eulerAngles.x - 360;
        }
        Yexcursio -= YEStepDecrease;

        if (camObj.transform.eulerAngles.y - 90 > 0)
        {
            Zexcursio -= ZEStepDecreaseR;

        }
        else
        {
            Zexcursio -= ZEStepDecreaseL;

        }

        // camerax is 0 unless pitch is above 300 degrees, so only upward aim (pitch mapped to
        // -60..0) moves Ystep.
        Ystep = Ystep + count * (float)System.Math.Sin(camerax * System.Math.PI / 180) * Yexcursio;
        // A yaw of 100 gives sin(10°) ≈ 0.174 times the speed and the current left/right offset.
        Zstep = Zstep + count * (float)System.Math.Sin((camObj.transform.eulerAngles.y - 90) * System.Math.PI / 180) * Zexcursio;

        //设置镜头位置，沿箭的方向移动
        moveCameraObj.transform.Translate(dir1 * speedlerp * count, Space.World);
        // The camera moves along the same dir1 as the arrow, but by speedlerp × count. With the
        // defaults that is 0.1 × 0.05 = 0.005 per step against the arrow's 0.05, so the camera
        // falls behind while LookAt keeps the arrowhead in view.
        moveCameraObj.transform.LookAt(Barrow.transform);
    }
    #endregion

    #region 初始射箭动画时的相关设置
    private void mousedown(Vector2 posi)
    {
        // Does nothing once the main camera has been switched off for flight.
        if (camera1.enabled)
        {
            // On the first press of a cycle, the draw animation plays and the press position
            // becomes the steering reference.
            if (isposi)
            {
                role.SetInteger("AnimState", 1); //第一次拉弓
                roleBow.SetInteger("AnimState", 1);
                oldposi = UserInput.GetPosi();
                isposi = false;
            }
            // While isplay is false, timenum is zeroed on every call, so the 0.5 s reference shift
            // below can only fire after the zoom is complete.
            if (!isplay)
            {
                timenum = 0;
            }
            // Zooms 0.2 degrees per step, taking about 50 steps from 60 to 50. The shot is armed
            // only after that.
            if (camera1.fieldOfView > 50)
            {
                camera1.fieldOfView = camera1.fieldOfView - 0.2f;
            }
            else
            {
                isplay = true;
            }
            timenum = timenum + Time.deltaTime;
            if (timenum >= 0.5)
            {
                // After the zoom, every 0.5 s the reference point moves by (3, 6). This shrinks
                // the offset rotatefun sees, so the aim drifts even when the pointer is still.
                oldposi = new Vector2(oldposi.x + 3, oldposi.y + 6);
                timenum = 0;
            }
            rotatefun(posi, oldposi, camera1, characterObj);
        }
    }

    private void rotatefun(Vector2 posi1, Vector2 posi2, Camera camera1, GameObject characterObj) //参数 当前位置  按下位置  camera  人物Obj
    {
        // The offset is capped at 300 only in the positive direction; negative values are not
        // limited.
        Vector2 f = posi1 - posi2;
        if(f.x > 300)
        {
            f.x = 300;
        }
        if (f.y > 300)
        {
            f.y = 300;
        }
        // Moving left first slides the character until its local x reaches -0.05, then yaws the
        // camera down to 60 degrees. At f.x = -300 that is about -0.00143 units or -0.25 degrees
        // per step.
        if (f.x < 0)
        {
            if (characterObj.gameObject.transform.localPosition.x > -0.05)
            {
                float posix = f.x / 30 / 7000f;
                characterObj.gameObject.transform.Translate(posix, 0, 0);
            }
            else if (camera1.gameObject.transform.localEulerAngles.y > 60)
            {
                float roty = f.x / 30 / 40;
                camera1.gameObject.transform.localRotation = Quaternion.Euler(camera1.gameObject.transform.localEulerAngles.x, camera1.gameObject.transform.localEulerAngles.y + roty, 0);
            }
        }
        if (f.x > 0)
        {
            // Moving right slides up to local x 0.015, then yaws up to 120 degrees. At f.x = 300
            // that is about 0.00167 units or 0.5 degrees per step.
            if (characterObj.gameObject.transform.localPosition.x < 0.015)
            {
                float posix = f.x / 30 / 6000f;
                characterObj.gameObject.transform.Translate(posix, 0, 0);
            }
            else if (camera1.gameObject.transform.localEulerAngles.y < 120)
            {
                float roty = f.x / 30 / 20;
                camera1.gameObject.transform.localRotation = Quaternion.Euler(camera1.gameObject.transform.localEulerAngles.x, camera1.gameObject.transform.localEulerAngles.y + roty, 0);
            }
        }
        if (f.y < 0)
        {
            if (characterObj.gameObject.transform.localPosition.y > 0.45)      //位置改变
            {
                float posiy = f.y / 30 / 7000f;
                characterObj.gameObject.transform.Translate(0, posiy, 0);
            }
            else if (ROTAX < 370)
            {
                // For example, f.y = -300 gives a = -0.333. ROTAX then grows by 0.333 per step,
                // until it is no longer below 370.
                float a = f.y / 30 / 30;
                ROTAX = ROTAX - a;
                camera1.gameObject.transform.Rotate(new Vector3(1, 0, 0), a);
                // Setting localRotation after Rotate replaces its result, so the final pitch
                // always equals ROTAX.
                camera1.gameObject.transform.localRotation = Quaternion.Euler(ROTAX, camera1.gameObject.transform.localEulerAngles.y, 0);
            }
        }
        if (f.y > 0)
        {
            if (characterObj.gameObject.transform.localPosition.y < 0.47)      //位置改变
            {
                float posiy = f.y / 30 / 7000f;
                characterObj.gameObject.transform.Translate(0, posiy, 0);
            }
            else if (ROTAX > 341)
            {
                float a = f.y / 30 / 30;
                ROTAX = ROTAX - a;
                camera1.gameObject.transform.Rotate(new Vector3(1, 0, 0), a);
                camera1.gameObject.transform.localRotation = Quaternion.Euler(ROTAX, camera1.gameObject.transform.localEulerAngles.y, 0);
            }
        }
    }
    #endregion

    #region 射箭参数
    private void shootArrow()
    {
        camera1.enabled = false;

        //随机决定显示哪个镜头
        System.Random random = new System.Random();
        //生成10以内随机数
        int randomNum = random.Next(0, 10);

        // Slow motion overrides the random pick. randomNum is 0 to 9, so with moveRandom 3 the
        // second camera is chosen for 3 of the 10 values. A value of 0 never chooses it, and 10 or
        // more always does.
        if (slowMotion)
        {

            moveCameraObj.transform.localPosition = slowcam;
            moveCameraObj.transform.localRotation = Quaternion.Euler(slowcamRota.x, slowcamRota.y, slowcamRota.z);
        }
        else if (randomNum < moveRandom)
        {
            moveCameraObj.transform.localPosition = movecam2;
            moveCameraObj.transform.localRotation = Quaternion.Euler(movecam2Rota.x, movecam2Rota.y, movecam2Rota.z);
        }
        else
        {
            moveCameraObj.transform.localPosition = movecam;
            moveCameraObj.transform.localRotation = Quaternion.Euler(movecamRota.x, movecamRota.y, movecamRota.z);
        }

        // The template arrowObj stays in place, and each shot flies a fresh clone.
        arrow = Instantiate<GameObject>(arrowObj);
        arrow.transform.SetParent(characterObj.transform);

        arrow.transform.position = arrowObj.transform.position;
        arrow.transform.localRotation = arrowObj.transform.localRotation;
        arrow.name = "jian1";
        // The flight effect, smoke and trail are moved onto the clone with negative local z
        // offsets so they sit behind it. resetFight returns them to arrowObj.
        arrowshader.transform.SetParent(arrow.transform);
        arrowshader.SetActive(true);
        arrowshader.transform.localPosition = new Vector3(0, 0, -1);

        baozha.transform.SetParent(arrow.transform);
        baozha.transform.localPosition = new Vector3(0, 0, -0.5f);
        arrow.GetComponent<CapsuleCollider>().enabled = true;

        tuowei.SetActive(true);
        tuowei.transform.SetParent(arrow.transform);
        tuowei.transform.localPosition = new Vector3(0, 0, -1);



        moveCameraObj.GetComponent<Camera>().enabled = true;
        // The character is hidden while the flight camera is active, and resetFight shows it
        // again.
        roleObj.SetActive(false);

        // This overrides the position copied from the template: the flight starts at the main
        // camera.
        arrow.transform.position = camObj.transform.position;
        arrow.transform.localRotation = Quaternion.Euler(-2.025f, 0, 0); // 方向

        arrowoldPos = camObj.transform.position; // 箭起始位置
        // The direction is fixed for the whole flight, so the arrow travels in a straight line
        // toward where the aiming bone was at release.
        dir1 = (Vector3.Normalize(miaozhunqiu.transform.position - camObj.transform.position));
    }
    #endregion

    #region 箭飞行方法
    private void arrowFlight(GameObject arrow, Vector3 dir1, float count)
    {
        #region 箭速度公式 逐渐加快

        #region 改进的加速度  参数A B
        //一元二次方程
        count = arrowlerp + frameTime * frameTime * floatA + frameTime * floatB ;
        // With the defaults (arrowlerp 0.5, floatA 0.4, floatB 0.4), step 1 gives 1.3. That
        // exceeds arrowlerpMax 0.05, and endSpeed is 0, so count is capped at 0.05 on every step.
        if (count >= arrowlerpMax|| count>= endSpeed)
        {
            count = arrowlerpMax;
        }

        // Particle playback speeds up with arrow speed. With shaderSpeed 1 and count 0.05, it
        // plays at 0.05.
        shaderLight.GetComponent<ParticleSystem>().playbackSpeed = shaderSpeed * count;
        shaderZhuan.GetComponent<ParticleSystem>().playbackSpeed = shaderSpeed * count;
        #endregion
        #endregion

        //移动
        arrow.transform.Translate(dir1 * count, Space.World);        //移动的方向用一个共有的变量重新赋值
        // Raises the next step's quadratic term. resetFight restores it to 1.
        frameTime++;
    }
    #endregion

    #region 箭尖头水平向下(arrowTrigger为false走该方法)
    private void reverseArrow(Transform target, Transform arrowSharp, Transform theArrow, Vector3 dir1)
    {
        // arrow is now parented to the target, so this tests its local height in the target's
        // space. While that height is -0.1 or lower, the clone moves another 0.1 along dir1 each
        // step.
        if (arrow.transform.localPosition.y <= -0.1f)
        {
            theArrow.Translate(dir1 * 0.1f, Space.World);
        }
    }
    #endregion

    #region 重置参数
    /// <summary>
    /// Returns every per-shot state to its starting values so the next press begins a new cycle.
    /// </summary>
    private void resetFight()
    {
        tuowei.SetActive(false);
        ROTAX = 360;
        timescalAdd = 0;
        timegoAdd = 0;
        out_value = 0;
        times_1 = 0.02f;

        Time.timeScale = 1;
        frameTime = 1;

        arrow.transform.FindChild("Weapon_01_J/Weapon_01_J").GetComponent<Animator>().SetInteger("AnimState", 2);
        isplay = false;
        isposi = true;

        // Must be true again, or the next shot would skip the flight branch in checkfun.
        arrowTrigger = true;


        // The effects go back under the template before the next shootArrow moves them onto a new
        // clone.
        arrowshader.transform.SetParent(arrowObj.transform);
        baozha.transform.SetParent(arrowObj.transform);
        tuowei.transform.SetParent(arrowObj.transform);
        arrowshader.transform.localRotation = Quaternion.Euler(0, 0, 0);
        tuowei.transform.localRotation = Quaternion.Euler(0, 90, 0);
        baozha.transform.localRotation = Quaternion.Euler(0, 0, 0);
        baozha.transform.position = new Vector3(0, 0, 0);

        // The spent clone stays where it landed. Its collider and reporter are turned off so it
        // cannot set arrowTrigger during the next shot.
        arrow.GetComponent<CapsuleCollider>().enabled = false;

        arrow.GetComponent<triggerArrow>().enabled = false;

        characterObj.gameObject.transform.localPosition = new Vector3(0, 0.46f, -0.15f);
        characterObj.gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);


        timenum = 0;
        timenum1 = 0;
        role.SetInteger("AnimState", 2);
        roleBow.SetInteger("AnimState", 2);

        camMoveBool = false;
        camMoveTBool = false;
        newarrow = true;
        isMoveCam = true;
        hitIsOne = true;
        hitIsOne2 = true;

        moveCameraObj.GetComponent<Camera>().enabled = false;
        roleObj.SetActive(true);
        // Control returns to the aiming camera at a fixed position and a yaw of 90. That yaw is
        // the center value Cam2moveTime1 compares against.
        camera1.enabled = true;
        camObj.transform.localPosition = new Vector3(5, 1.3f, 50);
        camObj.transform.localRotation = Quaternion.Euler(0, 90, 0);
        camera1.fieldOfView = 60;

        moveCameraObj.GetComponent<Camera>().fieldOfView = 60;

        // Restores the working chase values from the Inspector settings, as Start does.
        speedlerp = newSpeedlerp;
        Ystep = newYstep;
        Zstep = newZstep;
        Yexcursio = YexcursionStep;


    }
    #endregion


}
