using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Static bridge to the Android SDK. Init registers one callback for Android replies. Replies it
/// does not handle itself are passed to Lua through callLuaDelegate.
/// </summary>
public class NewFNSdk {

	/// <summary>
	/// The character with code 1 separates the alternating key and value fields in the
	/// ACT_CHECK_SUPPORT msg.
	/// </summary>
	private static char SeparatorChar = Convert.ToChar(1);

	/// <summary>
	/// Created only in InitSupportFunc, so IsSupportFunction throws until Init has run.
	/// </summary>
	private static Dictionary<string, bool> _supportFunction;

    public delegate void CallLuaDelegate(string act_type, string jsMsg);
    public static CallLuaDelegate callLuaDelegate;

    /// <summary>
    /// Set once the callback is registered, so Init never registers it twice. ACT_INIT_SUCC uses it
    /// to tell whether the support list should be requested.
    /// </summary>
    private static bool has_call_init = false;
    //已经告知SDK 那个成功之后的回调有效
    private static bool has_init_succ = false;

    /// <summary>
    /// Safe to call repeatedly. Once the support list has arrived and Android reports init success,
    /// Lua is notified at once. After the first call, later calls do nothing until then. The first
    /// call registers the callback and fills the defaults. It requests the support list now if
    /// Android is already initialised; otherwise it waits for ACT_INIT_SUCC.
    /// </summary>
    public static void Init() {
		bool hasInitSDKSucc = GetHasInitSDKSucc();
		Debugger.Log("hasInitSDKSucc " + hasInitSDKSucc);
        if (has_init_succ && hasInitSDKSucc) {
            //可以直接调用LuaManager成功的回调
            NotifyLua_SDKInitFinish();
            return;
        }
        //已经告知过安卓 可以直接执行这部分逻辑
        if (has_call_init)
        {
            return;
        }
        //初始化回调
        InitCallBack_CSharp();
        //虽然 安卓的成功回调在CSharp 注册之后才会有效
        InitSupportFunc();
        if (hasInitSDKSucc){
            //获取功能是否支持 ANDROID—>CSharp 的回调就注册完成了
            GetSupportFunc ();
        }
        has_call_init = true;
    }

	/// <summary>
	/// Every known function starts unsupported, so IsSupportFunction answers false until the
	/// platform reply says otherwise.
	/// </summary>
	private static void InitSupportFunc () {
		_supportFunction = new Dictionary<string, bool>();
        _supportFunction.Add("hideFloatBar", false);
        _supportFunction.Add("logout", false);
        _supportFunction.Add("showBBS", false);
        _supportFunction.Add("showFloatBar", false);
        _supportFunction.Add("showGameCenter", false);
        _supportFunction.Add("showPlatformExitDialog", false);
        _supportFunction.Add("showUserCenter", false);
        _supportFunction.Add("switchUser", false);
	}

	private static void InitCallBack_CSharp () {
		AndroidProxy.AddCallBack_CSharp (OnAndroidCallback);
	}
	public static bool IsSupportFunction (string functionName) {
        if(_supportFunction.ContainsKey(functionName))
            return _supportFunction[functionName];
        return false;
	}

    /// <summary>
    /// No null check here, unlike the default branch of OnAndroidCallback. callLuaDelegate must be
    /// assigned before Init is called or the support reply arrives.
    /// </summary>
    private static void NotifyLua_SDKInitFinish()
    {
        callLuaDelegate("ACT_SDK_INIT_FINISH", string.Empty);
    }

    private static bool GetHasInitSDKSucc()
    {
        return AndroidProxy.CallAndroidFunctionT<bool>("getHasInitSDKSucc");
    }
    /// <summary>
    /// 调用安卓init
    /// </summary>
    private static void InitSDK()
    {
        AndroidProxy.CallAndroidFunction("onInitFNSDK");
    }

    private static void GetSupportFunc()
    {
        AndroidProxy.CallAndroidFunction("initSupportFuncCallBackUnity");
    }

    /// <summary>
    /// 调试日志
    /// </summary>
    /// <param name="is_debug">是否开关</param>
    public static void SetDebug(string is_debug) {
		AndroidProxy.CallAndroidFunction ("setDebug", is_debug);
	}
	/// <summary>
    /// 获取SDK信息
	/// out: appId, 渠道ID
	///      channel, 渠道名称
	///      channelAppId, 渠道子ID
    /// </summary>
	public static void GetPlatform() {
		AndroidProxy.CallAndroidFunction ("getPlatform");
	}
	/// <summary>
    /// 登录
    /// in: 无
	/// out: ACT_LOGIN_SUCC
	///      ACT_LOGIN_FAILED
	///      ACT_LOGOUT
    /// </summary>
	public static void Login() {
		AndroidProxy.CallAndroidFunction ("login");
	}
	/// <summary>
    /// 登录数据
    /// in: String oauthJson
	/// out: 无
    /// </summary>
	public static void SetOauthData(string oauthJson) {
		AndroidProxy.CallAndroidFunction ("SetOauthData", oauthJson);
	}

	#region Pay
	/// <summary>
    /// 调用支付平台支付
    /// in: uid 		参考SDK登陆后的返回值
	///     productName 商品名称
	///		productDesc 商品描述
	///		price 		商品价格
	/// 	productCount 商品数量
	///	    productId 	商品ID 长度小于72
	///	    coinName 	游戏币名称  	不填默认为 元宝
	///		serverId 	服务器ID  	不支持则传null
	/// 	roleName 	角色名称  	不支持则传null
	/// 	roleId 		角色ＩＤ  	不支持则传null
	/// 	level 		角色等级  	不支持则传null
    /// out: ACT_PAY_SUCC
	///      ACT_PAY_FAILED
	///      ACT_PAY_PROCESS 目前只有 FNGame内足额购买时有此回调
    /// </summary>
    public static void Pay(string uid,
		string productName,
		string productDesc,
		string price,
		string productCount,
        int rate,
		string productId,
		string coinName,
		string serverId,
		string roleName,
		string roleId,
		string level,
        string callbackInfo) {
        // Arguments are passed positionally in this order, with rate as an int. Reordering the
        // parameters changes what the Android side receives.
        AndroidProxy.CallAndroidFunction("pay",uid, productName, productDesc, price, productCount, rate, productId, coinName, serverId, roleName,roleId,level,callbackInfo);
	}
	#endregion

	#region Platform
	/// <summary>
    /// 用户中心
    /// in: 无
	/// out: 无
    /// </summary>
	public static void ShowUserCenter() {
		AndroidProxy.CallAndroidFunction ("showUserCenter");
	}

    /// <summary>
    /// 游戏中心
    /// in: 无
    /// out: 无
    /// </summary>
	public static void ShowGameCenter() {
		AndroidProxy.CallAndroidFunction ("showGameCenter");
	}

    /// <summary>
    /// 玩家论坛
    /// in: 无
    /// out: 无
    /// </summary>
    public static void ShowBBS() {
		AndroidProxy.CallAndroidFunction ("showBBS");
	}

    /// <summary>
    /// 离开游戏对话框。如果没有请填空
    /// in: 无
    /// out: 无
    /// </summary>
    public static void ShowExitDialog() {
		AndroidProxy.CallAndroidFunction ("showExitDialog");
	}

    /// <summary>
    /// 显示浮动按钮
    /// in: 无
    /// out: 无
    /// </summary>
    public static void ShowFloatBar() {
		AndroidProxy.CallAndroidFunction ("showFloatBar");
	}

    /// <summary>
    /// 隐藏浮动按钮
    /// in: 无
    /// out: 无
    /// </summary>
    public static void HideFloatBar() {
		AndroidProxy.CallAndroidFunction ("hideFloatBar");
	}

    /// <summary>
    /// 注销
    /// in: 无
    /// out: ACT_LOGOUT 注销成功
    /// </summary>
    public static void Logout() {
		AndroidProxy.CallAndroidFunction ("logout");
	}

    /// <summary>
    /// 释放SDK 资源，退出App
    /// in: 无
    /// out: 无
    /// </summary>
    public static void ReleaseSDKAndExitApp() {
		AndroidProxy.CallAndroidFunction ("releaseSDKAndExitApp");
	}
	#endregion

	#region Custom
    /// <summary>
    /// 检查游戏是否有v，立即 提醒最新版本
    /// in: 无
    /// out: 无
    /// </summary>
    public static void CheckUpdate() {
		AndroidProxy.CallAndroidFunction ("checkUpdate");
	}

    /// <summary>
    /// 360平台实名注册
    /// in: 无
    /// out: 无
    /// </summary>
	public static void QihooRegRealName() {
		AndroidProxy.CallAndroidFunction ("qihooRegRealName");
	}

    /// <summary>
    /// 360平台查询防沉迷信息
    /// in: 无
    /// out: 无
    /// </summary>
	public static void QihooQueryAntiAddiction() {
		AndroidProxy.CallAndroidFunction ("qihooQueryAntiAddiction");
	}

    /// <summary>
    /// UC平台vip中心
    /// in: 无
    /// out: 无
    /// </summary>
	public static void UcShowVipPage() {
		AndroidProxy.CallAndroidFunction ("ucShowVipPage");
	}

    /// <summary>
    /// 陌陌平台获取好友信息
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoGetFriendList() {
		AndroidProxy.CallAndroidFunction ("momoGetFriendList");
	}

    /// <summary>
    /// 陌陌平台获取用户基本信息，不带参数为获取当前用户基本信息
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoGetUserInfo() {
		AndroidProxy.CallAndroidFunction ("momoGetUserInfo");
	}
	public static void MomoGetOtherUserInfo(string otherUserId) {
		// Same Android function as MomoGetUserInfo; the extra id argument asks for that user
		// instead of the current one.
		AndroidProxy.CallAndroidFunction ("momoGetUserInfo", otherUserId);
	}

    /// <summary>
    /// 陌陌平台分享到第三方
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoGetShareWithUiItent() {
		AndroidProxy.CallAndroidFunction ("momoGetShareWithUiItent");
	}

    /// <summary>
    /// 陌陌平台分享到第三方
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoShareToFeed() {
		AndroidProxy.CallAndroidFunction ("momoShareToFeed");
	}

    /// <summary>
    /// 陌陌平台分享到第三方
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoShareToFriend() {
		AndroidProxy.CallAndroidFunction ("momoShareToFriend");
	}

    /// <summary>
    /// 陌陌平台显示用户中心logo
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoShowUserCenterLogo() {
		AndroidProxy.CallAndroidFunction ("momoShowUserCenterLogo");
	}

    /// <summary>
    /// 陌陌平台隐藏用户中心logo
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoHideUserCenterLogo() {
		AndroidProxy.CallAndroidFunction ("momoHideUserCenterLogo");
	}

    /// <summary>
    /// 陌陌平台显示原生态的用户中心
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoShowUserCenter() {
		AndroidProxy.CallAndroidFunction ("momoShowUserCenter");
	}

    /// <summary>
    /// 陌陌平台显示游戏反馈界面
    /// in: 无
    /// out: 无
    /// </summary>
	public static void MomoFeedback() {
		AndroidProxy.CallAndroidFunction ("momoFeedback");
	}
	#endregion

	#region Log
    /// <summary>
    /// UC平台埋log(登陆)
    /// in: UID
    /// out: 无
    /// </summary>
	public static void LogLoginFinish(string userId) {
		AndroidProxy.CallAndroidFunction ("logLoginFinish", userId);
	}

    /// <summary>
    /// UC平台埋log(选择服务器)
    /// in: roleLevel   角色等级
	///     userName  	uid+gameServerId组装，不超过64个字符，唯一
	/// 	serverId	游戏端服务器
    /// out: 无
    /// </summary>
	public static void LogSelectServer(string roleLevel, string userName, string serverId) {
		AndroidProxy.CallAndroidFunction ("logSelectServer", roleLevel, userName, serverId);
	}

    /// <summary>
    /// UC平台埋log(创建角色)
    /// in: roleId   角色id
	///     roleName  角色名称
	/// 	serverId  游戏端服务器
	/// 	serverName 游戏端服务器名称
    /// out: 无
    /// </summary>
	public static void LogCreateRole(string roleId, string roleName, string serverId, string serverName) {
		AndroidProxy.CallAndroidFunction ("logCreateRole", roleId, roleName, serverId, serverName);
	}

    /// <summary>
    /// UC平台埋log(进入游戏)
    /// in: roleId   角色id
	///     roleName  角色名称
	/// 	roleLevel  角色等级
	/// 	serverId  	游戏端服务器
	/// 	serverName 	游戏端服务器名称
    /// out: 无
    /// </summary>
	public static void LogEnterGame(string roleId, string roleName, string roleLevel, string serverId, string serverName) {
		AndroidProxy.CallAndroidFunction ("logEnterGame", roleId, roleName, roleLevel, serverId, serverName);
	}

    /// <summary>
    /// UC平台埋log(角色等级)
    /// in: roleLevel   角色等级
	/// 	serverId  	游戏端服务器
    /// out: 无
    /// </summary>
	public static void LogRoleLevel(string roleLevel, string serverId) {
		AndroidProxy.CallAndroidFunction ("logRoleLevel", roleLevel, serverId);
	}
	#endregion


    /// <summary>
    /// Every message is JSON with an "Action" field. The two init actions are handled here and
    /// everything else goes to Lua.
    /// </summary>
    private static void OnAndroidCallback(string jsmsg) {
        JsonData jsdata = JsonMapper.ToObject(jsmsg);
        string act_type = (string)jsdata["Action"];
        switch (act_type) {
            case "ACT_CHECK_SUPPORT":
			GetSupportFuncBack(jsmsg);
                break;
            case "ACT_INIT_SUCC":
                //安卓初始化成功
                //已经告知过SDK可以激活回调
                if (has_call_init)
                {
                    //激活SDK 获取功能支持
                    GetSupportFunc();
                }
                break;
            default:
                // Messages that arrive before callLuaDelegate is assigned are dropped.
                if (null != callLuaDelegate) {
                    //分发消息
                    callLuaDelegate(act_type, jsmsg);
                }
                break;
        }
    }
	/// <summary>
    /// 获取平台支持的功能
    /// </summary>
    /// <param name="jsmsg">成功时 会收到 ACT_CHECK_SUPPORT 协议枚数据.</param>
	private static void GetSupportFuncBack(string jsmsg) {
        JsonData jsdata = JsonMapper.ToObject(jsmsg);
        string str = (string)jsdata["msg"];
        string[] items = str.Split(SeparatorChar);
		// A field without a value (an empty message or a trailing separator) is skipped.
		for (int i = 0; i + 1 < items.Length; i += 2) {
			string key = items[i];
			string value = items[i+1];
			// Only the exact lowercase "true" counts as supported; "True" or "1" read as false.
			bool support = value == "true" ? true : false;
            if (_supportFunction.ContainsKey(key))
            {
                _supportFunction[key] = support;
            }
            else
            {
                // Keys outside the default list are added too, so IsSupportFunction can answer for
                // them as well.
                _supportFunction.Add(key, support);
            }
		}
        // Lets later Init calls notify Lua immediately instead of waiting for another reply.
        has_init_succ = true;
        NotifyLua_SDKInitFinish();
	}
}
