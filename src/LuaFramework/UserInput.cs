/*
 * Turns the first touch into swipe reports for Lua, wraps the TalkingData analytics calls, and
 * wraps the YunVa IM SDK for login, recording, playback, file transfer and private or channel
 * messages. Each frame, Update reads touch 0, keeps the press origin and current position in
 * shared static fields, and SliderEvent sends at most one horizontal swipe per press to Lua
 * through Util.CallMethod. Start registers the SDK notification handlers with
 * EventListenerManager; each handler passes its payload to a static LuaFunction field that Lua
 * must assign. The SDK wrappers hand each asynchronous response to the LuaFunction passed in, log
 * any exception, and the int-returning ones return 1 when an exception is thrown. Lua calls
 * YaYaYunInit, then YaYaYunLogin, and must enter a channel before sending channel messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

using YunvaIM;

using UnityEngine.UI;
using Debugger = LuaInterface.Debugger;
using Object = UnityEngine.Object;
using LuaInterface;
using Random = UnityEngine.Random;


//通用管理器
namespace LuaFramework {
    /// <summary>
    /// Almost all state here is static, so every instance of this component and every Lua caller
    /// share the same touch fields and listener callbacks.
    /// </summary>
    public class UserInput : Manager {
        /// <summary>
        /// Set in Start and used by SliderEvent to turn the press origin into viewport coordinates;
        /// it stays null until Start has run.
        /// </summary>
        public static Camera uicamera;
        /// <summary>
        /// True means the next pressed frame captures a new origin. It is cleared on that frame and
        /// set again when the press ends.
        /// </summary>
        public static bool oneDown = true;
        /// <summary>
        /// Set true when a press begins and cleared by the first swipe callback, which limits a
        /// single press to one swipe report.
        /// </summary>
        public static bool sliderBool = false;    //触摸允许滑动标志
        public bool dfdd;
        public static Vector2 oldPosi;    //刚刚触摸的位置TouchPhase.Began
        public static Vector2 newPosi;    //刚结束触摸的位置TouchPhase.Ended
        public static Vector2 movePosi;   //触摸点移动的向量（实时）
        public static float slider_time;  //每次滑动过程时长计时
        /// <summary>
        /// Overwritten by every YaYaYunLogin call, retries included.
        /// </summary>
        public static string Guid;        //丫丫云guid
        /// <summary>
        /// Stored by YaYaYunInit before the SDK call, so it keeps the value even if initialisation
        /// throws.
        /// </summary>
        public static uint yayayunAppId;   //丫丫云appID
        /// <summary>
        /// attempt starts at 1. A failure at attempt 1 retries with 2, a failure at 2 retries with
        /// 3, and a failure at 3 stops because 3 &lt; 3 is false, so one chain makes at most three
        /// login calls.
        /// </summary>
        const int MaxLoginAttempts = 3;    //丫丫云登录失败时最多尝试的次数
        /// <summary>
        /// The listener fields below start null and are read only by the notification handlers
        /// registered in Start. Lua has to assign them before those notifications arrive, or the
        /// payload never reaches Lua.
        /// </summary>
        public static LuaFunction ListenerP2PMessageNotify = null;  //P2P消息通知监听回调
        public static LuaFunction ListenerChannelMessageNotify = null;    //公聊消息监听回调
        public static LuaFunction ListenerAudioVolume = null;                         //频道语音音量监听回调
        public static LuaFunction ListenerPushMsg = null;                                 //频道历史消息监听回调
        public static LuaFunction ListenerNetStateNotify = null;            //网络状态变更监听回调
        public static LuaFunction ListenerReconnectNotify = null;          //重连监听的回调
        public static LuaFunction ListenerPrivateMsgNotify = null;         //私聊推送监听的回调
        void Awake()
        {
        }
        // Use this for initialization
        void Start()
        {
            // Needs an active GameObject named UICamera that has a Camera component, because
            // SliderEvent converts the origin through this camera.
            uicamera = GameObject.Find("UICamera").GetComponent<Camera>();

            #region//注册P2P消息

            // Each notification is unregistered and then registered again. Running Start a second
            // time therefore replaces the handler rather than adding a second copy.
            EventListenerManager.RemoveListener(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, OnP2PMessageNotify);   //反注册一下
            EventListenerManager.AddListener(ProtocolEnum.IM_CHAT_FRIEND_NOTIFY, OnP2PMessageNotify);

            #endregion

            #region//注册公聊消息

            print("反注册公聊消息");
            EventListenerManager.RemoveListener(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, OnChannelMessageNotify);//反注册一下
            print("注册公聊消息");
            EventListenerManager.AddListener(ProtocolEnum.IM_CHANNEL_MESSAGE_NOTIFY, OnChannelMessageNotify);

            #endregion

            #region//注册频道语音音量

            EventListenerManager.RemoveListener(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, ImRecordVolume);
            EventListenerManager.AddListener(ProtocolEnum.IM_RECORD_VOLUME_NOTIFY, ImRecordVolume);

            #endregion

            #region//频道历史消息

            EventListenerManager.RemoveListener(ProtocolEnum.IM_CHANNEL_PUSH_MSG_NOTIFY, OnChannelMsgPushNotify);
            EventListenerManager.AddListener(ProtocolEnum.IM_CHANNEL_PUSH_MSG_NOTIFY, OnChannelMsgPushNotify);

            #endregion

            #region//网络状态变更

            EventListenerManager.RemoveListener(ProtocolEnum.IM_NET_STATE_NOTIFY, NetStateNotify);
            EventListenerManager.AddListener(ProtocolEnum.IM_NET_STATE_NOTIFY, NetStateNotify);

            #endregion

            #region//重连

            EventListenerManager.RemoveListener(ProtocolEnum.IM_RECONNECTION_NOTIFY, onReconnectNotify);
            EventListenerManager.AddListener(ProtocolEnum.IM_RECONNECTION_NOTIFY, onReconnectNotify);

            #endregion

            #region//私聊推送通知

            // The cloud-message limit notification goes to OnCloudMsgLimitNotify, which forwards
            // it to ListenerPrivateMsgNotify.
            EventListenerManager.RemoveListener(ProtocolEnum.IM_CLOUDMSG_LIMIT_NOTIFY, OnCloudMsgLimitNotify);
            EventListenerManager.AddListener(ProtocolEnum.IM_CLOUDMSG_LIMIT_NOTIFY, OnCloudMsgLimitNotify);

            #endregion

        }
        /// <summary>
        /// Gives Lua the swipe flag: it is true from the start of a press until that press has
        /// reported a swipe.
        /// </summary>
        public static bool GetsliderBool()
        {
            return sliderBool;
        }
        public static void zhendong(int stoptime, int time, int num)
        {
            
        }
        /// <summary>
        /// Returns touch 0 in screen pixels, with (0,0) at the bottom-left. With no touch it
        /// returns (0,0), so newPosi falls back to the origin between presses.
        /// </summary>
        public static Vector2 GetPosi()
        {
                        if (Input.touchCount > 0)
            {
                return Input.GetTouch(0).position;
            }
            else
            {
                return new Vector2(0f,0f);
            }
        }
        //监听Update
        void Update()
        {
            // True while touch 0 exists and is not in the Ended phase; see GetClick.
            bool cli = GetClick();
            // newPosi is refreshed before the branch, so SliderEvent always compares this frame's
            // finger position against the origin.
            newPosi = GetPosi();

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    // Keeps the last per-frame movement delta. In any other phase the previous
                    // value stays.
                    movePosi = Input.GetTouch(0).deltaPosition;
                }
            }
            if (cli)
            {
                slider_time += Time.deltaTime;
                //得到起始位置，并且开启触摸滑动允许标志
                if (oneDown)
                {
                    // Only the first pressed frame records the origin, and every later frame of
                    // the same press measures against it.
                    oldPosi = GetPosi();
                    oneDown = false;
                    sliderBool = true;
                }
                //滑动事件相应
                SliderEvent();
                // SliderEvent runs every frame of the press. sliderBool keeps it from reporting
                // more than once.
                TouchMoveEvent();

            }
            else
            {
                // Release re-arms origin capture and restarts the timer for the next press.
                if (!oneDown)
                {
                    // Resetting here means the next press captures a fresh origin and a fresh
                    // sliderBool.
                    oneDown = true;
                    slider_time = 0;
                }
            }
        }
        //滑动事件处理
        void SliderEvent()
        {
            // Offset from the origin to the current point. Example: oldPosi (100,200) and newPosi
            // (160,200) give (60,0).
            Vector2 slideVec = (newPosi - oldPosi);
            float x = slideVec.x;
            float y = slideVec.y;
            // Length of the offset; (60,0) gives 60. On the frame that captures the origin the two
            // points are equal, so margin is 0 and 0/0 yields NaN. Every angle test below is then
            // false and nothing is reported.
            float margin = (float)Math.Sqrt(x * x + y * y);  //滑动的长度

            //方向单位向量
            x = x / margin;
            y = y / margin;
            slideVec.x = x;
            slideVec.y = y;

            //夹角计算

            float jiajiao;
            // The sign of y picks the half-plane, which puts the angle in the range -180 to 180
            // degrees. For unit (1,0), acos is 0, giving 0 degrees. For (-1,0), y is not above 0,
            // so the result is -acos(-1) = -π, which is -180 degrees.
            if (y > 0)
            {
                jiajiao = (float)Math.Acos(x);
            }
            else
            {
                jiajiao = -(float)Math.Acos(x);
            }
            // Converts radians to degrees; -π becomes -180.
            float jiaodu = (float)(180 * jiajiao / Math.PI);
            // The reported position is the press origin, not the current point. It is converted to
            // the camera's viewport, where 0..1 spans the view.
            Vector3 oldvectpr = uicamera.ScreenToViewportPoint(oldPosi);

            // Within 30 degrees of +x means a rightward swipe, reported as code 0. Angles from 30
            // to 150 degrees on either side are up or down swipes. They report nothing and leave
            // sliderBool set, so later sideways movement in the same press can still report.
            if (-30 < jiaodu && jiaodu < 30)
            {
                if (sliderBool)
                {
                    sliderBool = false;
                    object[] param = { 0, oldvectpr.x, oldvectpr.y };
                    // Passes the direction code and the origin's viewport x and y to the Lua side
                    // by name through Util.CallMethod.
                    Util.CallMethod("UserInput", "SliderEventCallBack", param);
                }
            }
            else if ((-180 <= jiaodu && jiaodu < -150) || (150 <= jiaodu && jiaodu < 180))
            {
                // Within 30 degrees of ±180 means a leftward swipe, reported as code 2. A
                // straight-left offset lands on the -180 end, which this test includes.
                if (sliderBool)
                {
                    sliderBool = false;
                    object[] param = { 2, oldvectpr.x, oldvectpr.y };
                    Util.CallMethod("UserInput", "SliderEventCallBack", param);
                }
            }
        }
        //触摸滑动持续调用的时间
        void TouchMoveEvent()
        {
            Vector2 slideVec = (newPosi - oldPosi);
            object[] param = { slideVec.x, slideVec.y };
        }
        //关闭TalkingData数据统计
        public static void closeTakingDataPush()
        {
            // Despite the method's name, the only thing it does is turn off the SDK's verbose
            // logging.
            TalkingDataGA.SetVerboseLogDisabled();
        }
        /// <summary>
        /// 开始初始化takingData
        /// </summary>
        /// <param name="APPID">应用的ID</param>
        /// <param name="chanelID">渠道的ID</param>
        public static void start(string APPID, string chanelID)
        {
            print("takingDate开始初始化");
            // Hands the app ID and channel ID straight to TalkingDataGA.OnStart; no check is made
            // here.
            TalkingDataGA.OnStart(APPID, chanelID);
        }
        /// <summary>
        /// 退出游戏
        /// </summary>
        public static void exit()
        {
            print("takingDate结束");
            TalkingDataGA.OnEnd();
        }
        /// <summary>
        /// 游戏登录
        /// </summary>
        /// <param name="accountId">玩家的账户的ID</param>
        public static void setAccountId(string accountId)
        {
            print("玩家" + accountId + "加入统计");
            // Makes this account the one TalkingData attributes later events to.
            TDGAAccount.SetAccount(accountId);
        }
        /// <summary>
        /// 充值下单时事件调用
        /// </summary>
        /// <param name="orderId">订单号</param>
        /// <param name="chargeName">物品名称</param>
        /// <param name="chargeAmount">现金总额</param>
        /// <param name="currencyType">货币种类</param>
        /// <param name="virtualChargeAmount">虚拟币</param>
        /// <param name="methodCharge">支付类型</param>
        public static void onChargeRequest(string orderId, string chargeName, double chargeAmount, string currencyType, double virtualChargeAmount, string methodCharge)
        {
            print("执行onChargeRequest,传入的值为orderId" + orderId + "chargeName" + chargeName + "chargeAmount" + chargeAmount + "currencyType" + currencyType + "virtualChargeAmount" + virtualChargeAmount + "methodCharge" + methodCharge);
            // Records a pending order. onChargeSuccess with the same orderId completes it, so Lua
            // has to pass the identical ID to both.
            TDGAVirtualCurrency.OnChargeRequest(orderId, chargeName, chargeAmount, currencyType, virtualChargeAmount, methodCharge);
        }
        /// <summary>
        /// 充值成功事件
        /// </summary>
        /// <param name="orderId">订单id</param>
        public static void onChargeSuccess(string orderId)
        {
            print("执行onChargeSuccess,传入的值为orderId" + orderId);
            TDGAVirtualCurrency.OnChargeSuccess(orderId);
        }
        /// <summary>
        /// 统计获得的虚拟币
        /// </summary>
        /// <param name="virtualCurrencyAmount">虚拟币的数量</param>
        /// <param name="reason">获得虚拟币的原因</param>
        public static void onReward(double virtualCurrencyAmount,string reason){
            print("执行onReward");
            // This and the item wrappers below log a line and then forward their arguments
            // unchanged to the matching TalkingData call.
            TDGAVirtualCurrency.OnReward(virtualCurrencyAmount,reason);
        }
        /// <summary>
        /// 统计物品的购买
        /// </summary>
        /// <param name="item">物品</param>
        /// <param name="itemNumber">物品个数</param>
        /// <param name="priceInVirtualCurrency">购买物品的价格</param>
        public static void onPurchase(string item, int itemNumber, double priceInVirtualCurrency){
            print("执行onPurchase");
            TDGAItem.OnPurchase(item, itemNumber, priceInVirtualCurrency);
        }
        /// <summary>
        /// 统计物品的使用
        /// </summary>
        /// <param name="item">物品</param>
        /// <param name="itemNumber">物品的个数</param>
        public static void onUse(string item, int itemNumber){
            print("执行onUse");
            TDGAItem.OnUse(item, itemNumber);
        }
        /// <summary>
        /// 关卡开始事件
        /// </summary>
        /// <param name="missionId">关卡</param>
        public static void onBegin(string missionId){
            print("执行onBegin");
            // Opens a mission that onCompleted or onFailed closes later; all three use the same
            // missionId string.
            TDGAMission.OnBegin(missionId);
        }
        /// <summary>
        /// 关卡完成事件
        /// </summary>
        /// <param name="missionId">关卡</param>
        public static void onCompleted(string missionId){
            print("执行onCompleted");
            TDGAMission.OnCompleted(missionId);
        }

        /// <summary>
        /// 关卡失败事件
        /// </summary>
        /// <param name="missionId">关卡</param>
        /// <param name="failedReason">失败原因</param>
        public static void onFailed(string missionId, string failedReason){
            print("执行onFailed");
            TDGAMission.OnFailed(missionId, failedReason);
        }
        /// <summary>
        /// 丫丫云语音、文本输入初始化
        /// </summary>
        /// <param name="appId">应用分配的唯一ID</param>
        /// <returns>接口成功</returns>
        public static int YaYaYunInit(uint appId = 0 /* YOUR_YUNVA_APP_ID */){
            try
            {
                // Stored first, so yayayunAppId holds the requested ID whether or not the SDK call
                // succeeds.
                yayayunAppId = appId;                   
                 // An exception is logged and reported as 1.
                 int result = MonoSingleton<YunVaImSDK>.instance.YunVa_Init(0u, appId, Application.persistentDataPath, false, false);
                // The SDK's own result code is passed back to Lua unchanged.
                print("丫丫云初始化结果为" + result);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }
        /// <summary>
        /// 用于用户绑定应用账户体系与丫丫语音系统，支持同时带过来区服ID。并且可进入频道
        /// </summary>
        /// <param name="nickname">用户昵称</param>
        /// <param name="guid">用户Id</param>
        /// <param name="afterlogin">登录回调;</param>
        /// <param name="afterloginchannel">频道登录回调</param>
        /// <param name="attempt">第几次尝试，失败时重试到MaxLoginAttempts为止</param>
        public static void YaYaYunLogin(string nickname, string guid, LuaFunction afterlogin, LuaFunction afterloginchannel, string serverId, int attempt = 1)
        {
            try
            {
                // Stored as shared static state, outside the SDK call, so it holds the latest guid
                // even when the login itself fails.
                Guid = guid;       //这个guid用来下载语音文件
                // Doubled braces are literal braces in string.Format. nickname "a" and guid "b"
                // give {"nickname":"a","uid":"b"}, and the values are inserted as given.
                string loginJson = "{{\"nickname\":\"{0}\",\"uid\":\"{1}\"}}";
                string des = string.Format(loginJson, nickname, guid);
                // The login registers channels "All" and "Part". The channel send and history
                // calls later in this class use "All".
                string[] channellist = new string[] { "All", "Part" };
                // The SDK answers this single request through two callbacks: the account login
                // result first, then the channel login result.
                MonoSingleton <YunVaImSDK>.instance.YunVaOnLogin(des,serverId,channellist , 0, (ImThirdLoginResp data) =>    //加载丫丫云登录接口
                {
                    // A failed login is issued again with the same arguments, up to MaxLoginAttempts
                    // attempts in all, and the failed response is still passed to afterlogin, so Lua
                    // sees one call per attempt.
                    if (data.result == 0)   //如果登录成功
                    {
                        Debug.Log("丫丫云登录成功");
                    }
                    else    //如果登录失败
                    {
                        Debug.Log("丫丫云登录失败");
                         if (attempt < MaxLoginAttempts) YaYaYunLogin(nickname, guid, afterlogin, afterloginchannel, serverId, attempt + 1);
                    }
                    // On failure, the retry has already been requested by the time Lua's callback
                    // for the current attempt runs.
                    afterlogin.Call(data);
                }

                , (YunvaIM.ImChannelLoginResp data1) =>
                {
                    // Same rule for the channel login: each failure issues the whole login again
                    // while attempts remain, and still reaches afterloginchannel.
                    if (data1.result == 0)   //如果登录成功
                    {
                        Debug.Log("丫丫云频道登录成功");
                    }
                    else    //如果登录失败
                    {
                        Debug.Log("丫丫云频道登录失败");
                         if (attempt < MaxLoginAttempts) YaYaYunLogin(nickname, guid, afterlogin, afterloginchannel, serverId, attempt + 1);
                    }
                    afterloginchannel.Call(data1);
                });

            }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>
        /// 开始录音
        /// </summary>
        /// <param name="exp">附加字段</param>
        /// <returns></returns>
        public static int YaYaYunStartRecord(string exp) {
            try
            {
                // The file name is a .amr file in persistentDataPath, named with the current
                // file-time tick count, so each recording normally gets its own file.
                string path = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
                // Returns the SDK's code for starting the recording, or 1 if an exception was
                // thrown.
                int result = MonoSingleton<YunVaImSDK>.instance.RecordStartRequest(path,2, exp);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }

        /// <summary>
        /// 结束（上传）录音消息
        /// </summary>
        /// <param name="afterEndRecord">录音返回回调</param>
        /// <param name="afterUpLoad">上传返回回调</param>
        /// <param name="afterYuYinShiBie">语言识别回调</param>
        public static void YaYaYunEndRecord(LuaFunction afterEndRecord, LuaFunction afterUpLoad, LuaFunction afterYuYinShiBie)
        {
            try
            {
                // Both lambdas share this local. The stop callback sets it only when the result is
                // 0, and the upload callback then reads it, so the deletion depends on the stop
                // callback having run first.
                string path = string.Empty;
                MonoSingleton<YunVaImSDK>.instance.RecordStopRequest((YunvaIM.ImRecordStopResp data) =>
                {
                    if (data.result == 0)
                    {
                        // The SDK reports where it saved the recording. The upload callback later
                        // removes that file.
                        path = data.strfilepath;                    //获取录音文件进行上传
                    }

                    // Lua gets the stop response whether or not stopping succeeded.
                    afterEndRecord.Call(data);
                }

                , (YunvaIM.ImUploadFileResp data2) =>
                {
                    
                     // The local recording is removed only after a successful upload.
                     if (data2.result == 0)
                     {
                        if (File.Exists(path))
                      {
                            File.Delete(path);                   //上传完成后即删除文件
                      }

                             File.Delete(path);
                     }

                    // Lua receives the upload response for success and failure alike.
                    afterUpLoad.Call(data2);
                }
                , (YunvaIM.ImSpeechStopResp data3) =>
                {
                    // The third callback carries the speech-to-text result for the same recording.
                    afterYuYinShiBie.Call(data3);
                }
                );
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
        /// <summary>
        /// 频道内语音音量监听
        /// </summary>
        /// <param name="data">音量</param>
        public static void ImRecordVolume(object data) {
            try
            {
                // `as` gives null for any other payload type. The next line then throws, the catch
                // logs it, and ListenerAudioVolume is not called.
                ImRecordVolumeNotify theData = data as ImRecordVolumeNotify;
                Debug.Log("ImRecordVolumeNotify:v_volume=" + theData.v_volume + ",v_ext=" + theData.v_ext);    //打印语音音量
                // Forwards the original payload object, not the cast copy.
                ListenerAudioVolume.Call(data);    //进行回调
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        ///  直接播放语音消息.支持播放本地路径语音文件和支持远程Url.
        /// </summary>
        /// <param name="path">本地路径</param>
        /// <param name="Url">url(为空无语音文件)，下载来的语音存放在本地路径下</param>
        /// <param name="expand">附加</param>
        /// <param name="afterplay">全部播放完成</param>
        public static void YaYaYunPlayAudio(string path, string Url, string expand, LuaFunction afterplay)
        {
            try
            {
                // Both a local path and a URL are passed; afterplay fires once playback has
                // finished.
                MonoSingleton<YunVaImSDK>.instance.RecordStartPlayRequest(path, Url, expand, (YunvaIM.ImRecordFinishPlayResp data2) =>
                {
                    afterplay.Call(data2);
                });
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        /// <summary>
        /// 停止正在播放的语音。
        /// </summary>
        public static void YaYaYunStopAudio()
        {
            try
            {
                // Stops the current playback; any exception is logged.
                MonoSingleton<YunVaImSDK>.instance.RecordStopPlayRequest();
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
        /// <summary>
        /// 进行语言转换
        /// </summary>
        public static void YaYaYunSetSpeechRecognition() {
            try
            {
                // Sets fixed input and output language enums. Nothing here lets Lua choose
                // different ones.
                MonoSingleton<YunVaImSDK>.instance.SpeechSetLanguage(Yvimspeech_language.im_speech_zn, yvimspeech_outlanguage.im_speechout_simplified);
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 文字转语音
        /// </summary>
        /// <param name="nativePath">传入语言转换后保存的路径，</param>
        /// <param name="expand">拓展字段</param>
        /// <param name="afterSpeech">语言吧别回调</param>
        public static void  YaYaYunSpeech(string nativePath,string expand, LuaFunction afterSpeech) {
            try
            {
                // The last two SDK arguments are fixed at 1 and an empty string for every call
                // from here.
                MonoSingleton<YunVaImSDK>.instance.SpeechStartRequest(nativePath, expand, (YunvaIM.ImSpeechStopResp data) =>
                {
                    afterSpeech.Call(data);
                }, 1, string.Empty);
            }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>
        /// 上传音频文件
        /// </summary>
        /// <param name="path">音频文件的本地路径</param>
        /// <param name="afterUpLoad">上传完成回调</param>
        /// <param name="fileId">临时id</param>
        public static void YaYaYunUploadAudio(string path, LuaFunction afterUpLoad,string fileId)
        {
            try
            {
                // The local file is deleted only when the upload reports 0. afterUpLoad is called
                // on success and on failure.
                MonoSingleton<YunVaImSDK>.instance.UploadFileRequest(path, fileId, (YunvaIM.ImUploadFileResp data1) =>
                {
                    if (data1.result == 0)     //成功后删除文件
                    {
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    afterUpLoad.Call(data1);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>
        /// 下载音频文件
        /// </summary>
        /// <param name="url">文件下载地址</param>
        /// <param name="afterDownLoad">下载完成回调</param>
        /// <param name="fileId">临时id，暂时保留</param>
        /// <param name="targetPath">下载后文件的储存位置，为空时储存在Application.persistentDataPath内</param>
        public static void YaYaYunDownloadAudio(string url, LuaFunction afterDownLoad, string fileId, string targetPath)
        {
            try
            {
                // A null or empty targetPath falls back to a new timestamped .amr in persistentDataPath.
                string path = !string.IsNullOrEmpty(targetPath) ? targetPath : string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
                // A non-empty targetPath is used as given. fileId goes to the SDK unchanged.
                MonoSingleton<YunVaImSDK>.instance.DownLoadFileRequest(url, path, fileId, (YunvaIM.ImDownLoadFileResp data) =>
                {
                    afterDownLoad.Call(data);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>
        /// 监听网络状态
        /// </summary>
        /// <param name="data">回调数据</param>
        public static void NetStateNotify(object data){
            try
            {
                // A payload of another type becomes null here but is never dereferenced. Lua then
                // receives a nil argument, whereas in ImRecordVolume a wrong type stops the call.
                ImNetStateNotify imdata = data as ImNetStateNotify;
                object[] param = { imdata };
                ListenerNetStateNotify.Call(param);
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 断线重连监听
        /// </summary>
        /// <param name="data">无数据</param>
        public static void onReconnectNotify(object data) {
            try {
                object[] param = { data };
                // The reconnect payload is forwarded as-is, whatever it contains.
                ListenerReconnectNotify.Call(param);
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 丫丫中心账号查询
        /// </summary>
        /// <param name="appId">应用ID</param>
        /// <param name="guid">第三方ID</param>
        /// <param name="afterGetThirdInfo">回调</param>
        public static void YaYaYunGetThirdInfo(int appId, string guid, LuaFunction afterGetThirdInfo) {
            try {
                // This appId is an int, while YaYaYunInit takes a uint. The value goes to the SDK
                // as given.
                MonoSingleton<YunVaImSDK>.instance.YunVaGetThirdBindInfo(appId, guid, (YunvaIM.ImGetThirdBindInfoResp data) =>
                {
                    afterGetThirdInfo.Call(data);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 退出登录
        /// </summary>
        public static void YaYaYunLogout() {
            try
            {
                // Logs out of the IM SDK; any exception is logged.
                MonoSingleton<YunVaImSDK>.instance.YunVaLogOut();
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 发送私聊文本消息
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="Msg">发送消息内容</param>
        /// <param name="expand">附加字段</param>
        /// <param name="flag">标识</param>
        /// <param name="afterSendPravateText">私聊文本返回回调</param>
        /// <returns></returns>
        public static int YaYaYaYunSendPravateText(string guid, string Msg, string expand, string flag, LuaFunction afterSendPravateText) {
            try
            {
                // Two overloads differ only in how the recipient is given: a string guid here, an
                // int yunwaId in the next one. Both pass flag before expand to the SDK, the
                // reverse of their own parameter order.
                int result = MonoSingleton<YunVaImSDK>.instance.SendP2PTextMessage(guid, Msg, (YunvaIM.ImChatFriendResp data) =>
                {
                    afterSendPravateText.Call(data);
                }, flag, expand);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }
        /// <summary>
        /// 发送私聊文本消息
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="Msg">发送消息内容</param>
        /// <param name="expand">附加字段</param>
        /// <param name="flag">标识</param>
        /// <param name="afterSendPravateText">私聊文本返回回调</param>
        /// <returns></returns>
        public static int YaYaYaYunSendPravateText(int yunwaId, string Msg, string expand, string flag, LuaFunction afterSendPravateText)
        {
            try
            {
                // Returns the SDK's send code, or 1 if an exception was thrown.
                int result = MonoSingleton<YunVaImSDK>.instance.SendP2PTextMessage(yunwaId, Msg, (YunvaIM.ImChatFriendResp data) =>
                {
                    afterSendPravateText.Call(data);
                }, flag, expand);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }
        /// <summary>
        /// 发送私聊语音消息
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="filePath">语音文件路径</param>
        /// <param name="audioTime">语音长度</param>
        /// <param name="SpeechText">语音转文字数据</param>
        /// <param name="expand">附加字段</param>
        /// <param name="flag">标识</param>
        /// <param name="afterSendPravateAudio">私聊语音回调</param>
        /// <returns></returns>
        public static int YaYaYaYunSendPravateAudio(string guid, string filePath, int audioTime, string SpeechText, string expand, string flag, LuaFunction afterSendPravateAudio) {
            try
            {
                // This string-guid overload returns the SDK code. The int overload below discards
                // it and returns nothing.
                int result = MonoSingleton<YunVaImSDK>.instance.SendP2PVoiceMessage(guid, filePath, audioTime, SpeechText, (YunvaIM.ImChatFriendResp data) =>
                {
                    afterSendPravateAudio.Call(data);
                }, flag, expand);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }
        /// <summary>
        /// 发送私聊语音消息
        /// </summary>
        /// <param name="guid">guid</param>
        /// <param name="filePath">语音文件路径</param>
        /// <param name="audioTime">语音长度</param>
        /// <param name="SpeechText">语音转文字数据</param>
        /// <param name="expand">附加字段</param>
        /// <param name="flag">标识</param>
        /// <param name="afterSendPravateAudio">私聊语音回调</param>
        /// <returns></returns>
        public static void YaYaYaYunSendPravateAudio(int yunwaId, string filePath, int audioTime, string SpeechText, string expand, string flag, LuaFunction afterSendPravateAudio)
        {
            try
            {
                // Return type is void, so Lua gets only the callback and no immediate code.
                MonoSingleton<YunVaImSDK>.instance.SendP2PVoiceMessage(yunwaId, filePath, audioTime, SpeechText, (YunvaIM.ImChatFriendResp data) =>
                {
                    afterSendPravateAudio.Call(data);
                }, flag, expand);
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 丫丫推送注册设备相关设置回调
        /// </summary>
        /// <param name="data">P2P消息通知数据</param>
        public static void OnP2PMessageNotify(object data)
        {
            try
            {
                // Same forwarding pattern as NetStateNotify: a payload of another type reaches Lua
                // as nil.
                ImChatFriendNotify mydata = data as ImChatFriendNotify;
                object[] param = { mydata };
                ListenerP2PMessageNotify.Call(param);    //进行回调
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 发送频道文字消息，调用前要先进入频道
        /// </summary>
        /// <param name="Text">消息文本</param>
        /// <param name="expand">拓展字符</param>
        /// <param name="flag">标记字符</param>
        /// <param name="afterSendChannelText">频道发送文字消息回调函数</param>
        /// <returns></returns>
        public static int YaYaYaYunSendChannelText(string Text, LuaFunction afterSendChannelText, string expand, string flag) {
            try
            {
                // The channel is always "All", and expand and flag are passed in this method's own
                // order. The SDK needs the channel entered first, through login or
                // YaYaYunLoginChannel.
                int result = MonoSingleton<YunVaImSDK>.instance.SendChannelTextMessage(Text, "All", (YunvaIM.ImChannelSendMsgResp data) =>
                {
                    afterSendChannelText.Call(data);
                }, expand, flag);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }

        /// <summary>
        /// 发送频道语音消息，调用前要先进入频道
        /// </summary>
        /// <param name="voicePath">语音文件路径</param>
        /// <param name="audioTime">语音长度</param>
        /// <param name="afterSendChannelAudio">频道发送语音消息回调</param>
        /// <param name="expand">拓展字段</param>
        /// <param name="flag">标识</param>
        /// <param name="SpeechText">语音对应的文字</param>
        /// <returns></returns>
        public static int YaYaYaYunSendChannelAudio(LuaFunction afterSendChannelAudio, string voicePath, int audioTime, string SpeechText, string expand, string flag) {
            try
            {
                // Sends voice to the fixed "All" channel, with the speech text attached.
                int result = MonoSingleton<YunVaImSDK>.instance.SendChannelVoiceMessage(voicePath, audioTime, "All", SpeechText, (YunvaIM.ImChannelSendMsgResp data) =>
                {
                    afterSendChannelAudio.Call(data);
                }, expand, flag);
                return result;
            }
            catch (Exception e) { Debug.Log(e); return 1; }
        }
        /// <summary>
        /// 跨服语音
        /// </summary>
        /// <param name="wildCard">通配符</param>
        /// <param name="voicePath">语音文件路径</param>
        /// <param name="audioTime">语音长度</param>
        /// <param name="SpeechText">语音文件对应文字</param>
        /// <param name="expand">拓展字段</param>
        /// <param name="afterSendChannelAudio">回调</param>
        /// <returns></returns>
        public static int YaYaYaYunSendPVPAudio(string wildCard, string voicePath, int audioTime, string SpeechText, string expand, LuaFunction afterSendChannelAudio) {
            try
            {
                // Identical to the channel voice send except that the caller's wildCard replaces
                // "All" and flag is always empty.
                int result = MonoSingleton<YunVaImSDK>.instance.SendChannelVoiceMessage(voicePath, audioTime, wildCard, SpeechText, (YunvaIM.ImChannelSendMsgResp data) =>
                {
                    afterSendChannelAudio.Call(data);
                }, expand, string.Empty);
                return result;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return 1;
            }
        }
        /// <summary>
        /// 丫丫推送公聊消息监听
        /// </summary>
        /// <param name="data">监听返回消息</param>
        public static void OnChannelMessageNotify(object data)
        {
            try
            {
                // Forwards the cast payload; a payload of another type reaches Lua as nil.
                ImChannelMessageNotify mydata = data as ImChannelMessageNotify;  //把object类型转换成频道消息通知类型
                object[] param = { mydata };
                ListenerChannelMessageNotify.Call(param);    //回调
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 频道内登录
        /// </summary>
        /// <param name="channel">进入指定频道参数，特指频道，填"All",如果是跨服频道也填all</param>
        /// <param name="wildcard">进入指定频道参数，特指频道下的分服，如果是跨服，填跨服的通配符</param>
        /// <returns></returns>
        public static void YaYaYunLoginChannel(int channel, string wildcard, LuaFunction afterLoginChannel) {
            try
            {
                // Channel and wildcard go straight to the SDK, and afterLoginChannel receives the
                // response whatever the result.
                MonoSingleton<YunVaImSDK>.instance.LoginChannel(channel, wildcard, (YunvaIM.ImChannelMotifyResp data) =>
                {
                    afterLoginChannel.Call(data);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 频道内登出
        /// </summary>
        /// <param name="channel">进入指定频道参数，特指频道，填"All",如果是跨服频道也填all</param>
        /// <param name="wildcard">进入指定频道参数，特指频道下的分服，如果是跨服，填跨服的通配符</param>
        /// <param name="afterLogoutChannel">返回方法</param>
        public static void YaYaYunLogoutChannel(int channel, string wildcard, LuaFunction afterLogoutChannel) {
            try
            {
                // Mirror of YaYaYunLoginChannel for leaving a channel.
                MonoSingleton<YunVaImSDK>.instance.LogoutChannel(channel, wildcard, (YunvaIM.ImChannelMotifyResp data) =>
                {
                    afterLogoutChannel.Call(data);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 获取频道历史消息
        /// </summary>
        /// <param name="index">开始位置</param>
        /// <param name="count">获取个数</param>
        /// <param name="afterGetChannelHistoryMsg">回调</param>
        public static void YaYaYunGetChannelHistoryMsg(int index, int count, LuaFunction afterGetChannelHistoryMsg) {
            try
            {
                // History is always read from "All". Only the channelHisList list reaches Lua, and
                // the response's other fields are dropped.
                MonoSingleton<YunVaImSDK>.instance.getChannelHistoryMsg(index, count, "All", (YunvaIM.ImChannelHistoryMsgResp data) =>
                {
                    List<HistoryMsgInfo> tempData = data.channelHisList;
                    afterGetChannelHistoryMsg.Call(tempData);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 频道历史消息监听
        /// </summary>
        /// <param name="data">监听结果</param>
        public static void OnChannelMsgPushNotify(object data) {
            try
            {
                // Forwards the raw payload without a type check.
                ListenerPushMsg.Call(data);
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 获取私聊推送信息
        /// </summary>
        /// <param name="yunwaId">对方的ID</param>
        /// <param name="index">开始位置</param>
        /// <param name="count">推送条数</param>
        /// <param name="afterPrivateInfoRequest"></param>
        public static void YaYaYunPrivateInfoRequest(int yunwaId, int index, int count, LuaFunction afterPrivateInfoRequest) {
            try
            {
                // Asks for count private messages with yunwaId, starting at index, from the fixed
                // "P2P" source.
                MonoSingleton<YunVaImSDK>.instance.cloudMsgRequest("P2P", yunwaId, index, count, (YunvaIM.ImCloudMsgLimitResp data) =>
                {
                    afterPrivateInfoRequest.Call(data);
                });
            }
            catch (Exception e) { Debug.Log(e); }
        }
        /// <summary>
        /// 私聊推送监听
        /// </summary>
        /// <param name="data">私聊推送消息内容</param>
        public static void OnCloudMsgLimitNotify(object data) {
            // This handler has no try/catch. Any exception from the cast or from Call goes back to
            // whatever dispatched the notification.
            ImCloudmsgLimitNotify theData = data as ImCloudmsgLimitNotify;
            ListenerPrivateMsgNotify.Call(theData);
        }
        /// <summary>
		/// 自定义事件统计
		/// </summary>
		/// <param name="jsonStr"></param>
		/// <param name="lt"></param>
		public static void onEvent(string eventId, LuaTable lt)
        {
            print("执行onEvent");
            // Every Lua table key is turned into a string with ToString. If two keys give the same
            // string, Add throws and the event is not sent.
            Dictionary<String, object> dict = new Dictionary<String, object>();
            String ev_name = string.Empty;
            String props = string.Empty;
            foreach (DictionaryEntry de in lt.ToDictTable())
            {
                dict.Add(de.Key.ToString(), de.Value);
            }

            // Sends the event with the converted key/value pairs; values go through unchanged.
            TalkingDataGA.OnEvent(eventId, dict); 
        }
        /// <summary>
        /// 使用组件计算字符串长度
        /// </summary>
        /// <returns></returns>
        public static int GetStrWidth(string message, Text text)
        {
            // Adds up each character's horizontal advance in pixels at the Text component's font
            // size. Example: "ab" with advances 10 and 12 gives 22.
            int totalLength = 0;
            Font myFont = text.font;  //chatText是Text组件 
            // Glyphs have to be requested into the font texture first, or GetCharacterInfo may not
            // find them for a dynamic font.
            myFont.RequestCharactersInTexture(message, text.fontSize, text.fontStyle);
            CharacterInfo characterInfo = new CharacterInfo();

            char[] arr = message.ToCharArray();

            foreach (char c in arr)
            {
                // Looks up each character at the component's font size, in string order.
                myFont.GetCharacterInfo(c, out characterInfo, text.fontSize);
                totalLength += characterInfo.advance;
            }

            return totalLength;
        }
        /// <summary>
        /// 是否存在点击
        /// </summary>
        public static bool GetClick() {
            // Looks only at touch 0. Ended gives false, and Began, Moved, Stationary and Canceled
            // all give true, so a press counts from its first frame to its last.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    return false;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    return true;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 鼠标的拖拽事件，此区域仅做鼠标滑动事件获取，因为不存在鼠标这种事物
        /// </summary>
        /// <returns></returns>
        private bool clickEvent()
        {
            // True on every frame the left mouse button is held, not just the frame it goes down.
            if (Input.GetMouseButton(0))
            {
                return true;
            }
            return false;

        }
    }

}
