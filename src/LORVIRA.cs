/*
 * Bridges the game to a native Android SDK class for init, login, payment, sharing, gems, settings
 * and exit. Each request method stores its caller's delegate in a static slot for that kind of
 * request, then calls a static method on the Java class. The SDK answers later by sending a JSON
 * string to onFinish, which reads errCode and invokes the stored delegate for that code.
 * Initialize must run first, because it creates the persistent LorviRa object that Instance
 * returns and whose name InitSDK gives the SDK as the reply target. tryLogin adds a ten second
 * window in which failed logins are retried.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using FreakData;
using System.Runtime.InteropServices;
using PelvoNia.JSON;

public class LorviRa : MonoBehaviour {
	//fields
	public delegate void SdkCommonEvent(bool flag);
	
	/// <summary>
	/// Pay callbacks receive the success flag, the order number and the error description, all read
	/// from the SDK reply.
	/// </summary>
	public delegate void SdkPayEvent(bool flag, string param1, string param2);

	/// <summary>
	/// Gem callbacks receive the success flag and an integer that the reply carries under the
	/// errDesc key.
	/// </summary>
	public delegate void SdkGemPayEvent(bool flag, int param);

	public delegate void SdkCommonEventWithString(bool flag, string extra);

	public delegate void SdkAllSettingEvent(bool flag, JSONObject all);

	public const int SCREEN_ORIENTATION_PORTRAIT = 1;
	public const int SCREEN_ORIENTATION_LANDSCAPE = 0;

	private const string SDK_CLASSNAME = "com.fangcun.FCUnityBridge";

	private const string FC_ERROR_CODE = "errCode";
	private const string FC_USER_GEMS = "userGems";
	private const string FC_ORDERNO = "orderNO";
	private const string FC_SDK_ORDERNO = "sdkOrderNO";
	private const string FC_ERR_DESC = "errDesc";
	private const string FC_USE_SDK_EXIT = "useSdkExit";
	private const string FC_SILENT = "gameSilent";
	private const string FC_USE_ORIGIN_NOTENOUGHGEMS = "useOriginNotEnoughGems";
	private const string FC_ALLSETTING = "allSetting";
	private const string FC_IAPSETTING = "iapSetting";
	private const string FC_NOTICESETTING = "noticeSetting";
	private const string FC_GIFTPACKSSETTING = "giftpackSetting";

	private const int FC_INIT_SUCCESS = 100;
	private const int FC_INIT_ERROR = 101;
	private const int FC_INIT_ALL_SUCCESS = 102;
	private const int FC_INIT_ALL_ERROR = 103;
	private const int FC_LOGIN_SUCCESS = 200;
	private const int FC_LOGIN_CANCEL = 201;
	private const int FC_LOGIN_ERROR = 202;
	private const int FC_LOGOUT_SUCCESS = 300;
	private const int FC_LOGOUT_CANCEL = 301;
	private const int FC_LOGOUT_ERROR = 302;
	private const int FC_EXIT_SUCCESS = 400;
	private const int FC_EXIT_CANCEL = 401;
	private const int FC_EXIT_ERROR = 402;
	private const int FC_PAY_SUCCESS = 500;
	private const int FC_PAY_CANCEL = 501;
	private const int FC_PAY_ERROR = 502;
	private const int FC_PAY_ORDERSUCCESS = 503;
	private const int FC_BIND_SUCCESS = 600;
	private const int FC_SHARE_SUCCESS = 700;
	private const int FC_SHARE_ERROR = 701;
	private const int FC_RELOG_SUCCESS = 800;
	private const int FC_RELOG_CANCEL = 801;
	private const int FC_RELOG_ERROR = 802;
	private const int VK_GEM_SUCCESS = 900;
	private const int VK_GEM_FAILURE = 901;
	private const int VK_ADDGEM_SUCCESS = 902;
	private const int VK_ADDGEM_FAILURE = 903;
	private const int VK_CHECK_GEM = 904;

	private static LorviRa msThis;

	/// <summary>
	/// There is one slot per request kind, shared by all instances, and a new request of the same
	/// kind overwrites it, so only the latest caller hears the reply.
	/// </summary>
	private static SdkCommonEvent msCurrentInitEvent = null;
	private static SdkCommonEvent msCurrentLogoutEvent = null;
	private static SdkCommonEvent msCurrentExitEvent = null;
	private static SdkCommonEvent msCurrentBindEvent = null;
	private static SdkCommonEvent msCurrentShareEvent = null;
	private static SdkCommonEvent msCurrentRelogEvent = null;
	private static SdkCommonEvent msCurrentLoginEvent = null;
	private static SdkAllSettingEvent msCurrentGetAllSettings = null;
	private static SdkPayEvent msCurrentPayEvent;
	private static SdkPayEvent msCurrentPayEvent_b;
	private static SdkGemPayEvent msCurrentGemEvent;
	private static SdkCommonEvent msCurrentAddGemEvent;

	//properties
	public static LorviRa Instance {
		get
		{
			// Stays null until Initialize has run.
			return msThis;
		}
	}
	public static int Channel {
		get;
		private set;
	}
	
	public static string ForumUrl {
		get;
		private set;
	}
	
	public static string TdgaChannel {
		get;
		private set;
	}

	public bool useSdkExit = false;
	/// <summary>
	/// mSdkLoginEnd marks that login either succeeded or the retry window closed, while
	/// mSdkLoginSuccess is set only on success.
	/// </summary>
	public bool mSdkLoginEnd = false;
	public bool mSdkLoginSuccess = false;
	public bool mSdkIapSettingEnd = false;
	public bool mSdkIapSettingSuccess = false;
	/// <summary>
	/// Starts true, but a successful init reply without the useOriginNotEnoughGems key resets it to
	/// false.
	/// </summary>
	public bool useOriginNotEnoughGems = true;
	public bool IsMusicEnabled = true;

	//methods
	public static LorviRa Initialize() {
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		TdgaChannel = impl.CallStatic<string>("getTdgaChannel");
		
		// The leading slash matches only a root-level object named LorviRa, so a nested object
		// with that name is not reused.
		GameObject sdkObject = GameObject.Find ("/LorviRa");
		if (sdkObject == null) {
			sdkObject = new GameObject ("LorviRa");
			// Only a newly created object is marked to survive scene loads, and a found one keeps
			// its own lifetime.
			DontDestroyOnLoad (sdkObject);
		}
		// Reuses the component if the object already has one, so repeated Initialize calls return
		// the same instance.
		msThis = sdkObject.GetComponent<LorviRa> ();
		if (msThis == null) {
			msThis = sdkObject.AddComponent<LorviRa> ();
		}
		return msThis;
	}

	public void InitSDK(SdkCommonEvent initEvent, SdkCommonEvent relogEvent) {
		msCurrentInitEvent = initEvent;
		msCurrentRelogEvent = relogEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		// Passes this object's name and onFinish as the reply target, so renaming either breaks
		// the replies that onFinish handles.
		impl.CallStatic ("init", msThis.name, "onFinish", 0, string.Empty);
	}

	public void Login(SdkCommonEvent loginEvent) {
		msCurrentLoginEvent = loginEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic("login");
	}

	public void Pay(SdkPayEvent payEvent, string productId, string productName, double price) {
		msCurrentPayEvent = payEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		JSONObject obj = new JSONObject ();
		// The extra argument is the JSON text {"uid":""} built here, and the other empty strings
		// and the 1 are passed as fixed values.
		obj.Add ("uid", string.Empty);

		impl.CallStatic("pay", string.Empty, productId, productName, string.Empty,
				price, 1, obj.ToString());
	}

	public void MoreGameButtonClicked() {
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("moreGame");
	}

	public void Exit(SdkCommonEvent exitEvent) {
		msCurrentExitEvent = exitEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("exit");
	}

	public void FriendShare(SdkCommonEvent shareEvent, int imageIndex=0) {
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("FriendShare", imageIndex);
	}

	public void FriendShare(byte[] screenShot, SdkCommonEvent shareEvent) {
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("FriendShare", screenShot);
	}

	public void WeiXinShare(SdkCommonEvent shareEvent, int imageIndex=0) {
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("WeiXinShare", imageIndex);
	}

	public void WeiXinShare(byte[] screenShot, SdkCommonEvent shareEvent) {
		msCurrentShareEvent = shareEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("WeiXinShare", screenShot);
	}
	
	public void submit(string jsonString) {
		//这里不要打log，生产环境大批量数据log耗费性能
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic ("submit", jsonString);
	}

	public void ShowRateDialog() {
		AndroidJavaClass impl = new AndroidJavaClass(SDK_CLASSNAME);
		impl.CallStatic ("ShowRateDialog");
	}

	public void customService(){
		AndroidJavaClass impl = new AndroidJavaClass(SDK_CLASSNAME);
		impl.CallStatic ("customService");
	}

	public void getAllSetting(SdkAllSettingEvent allSettingEvent) {
		msCurrentGetAllSettings = allSettingEvent;
		
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		impl.CallStatic("getAllSetting");
	}

	public void AddGem(SdkCommonEvent addEvent, int gem, int code) {
		msCurrentAddGemEvent = addEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		// The result comes back to onFinish as the add-gem success or failure code and goes to
		// addEvent.
		impl.CallStatic ("AddGem", gem, code);
	}

	public void GemPurchase(SdkGemPayEvent gemEvent, int gemCost, string Item) {
		msCurrentGemEvent = gemEvent;
		AndroidJavaClass impl = new AndroidJavaClass (SDK_CLASSNAME);
		// The reply's success flag and errDesc number reach gemEvent through the gem success or
		// failure code.
		impl.CallStatic ("GemPurchase", gemCost, Item);
	}

	[DllImport("__Internal", EntryPoint = "requestJudgeADForCPP")]
	public static extern void requestJudgeADForCPP();

	//这是IOS和安卓交互的固定的入口方法 用来接收IOS和安卓回调
	private void onFinish(string args) {
		Debug.Log("LorviRa onFinish. args = " + args);
		
		// args must be JSON with a numeric errCode, which is truncated to int before matching;
		// codes with no case, such as logout or relogin cancel, are ignored.
		JSONObject ret = JSONObject.Parse (args);
		int code = (int)ret.GetNumber (FC_ERROR_CODE);
		switch (code) {
		case FC_INIT_SUCCESS:
			// A missing key means false, so each successful init reply resets useSdkExit instead
			// of keeping an earlier value.
			if (ret.ContainsKey (FC_USE_SDK_EXIT)) {
				useSdkExit = ret.GetBoolean (FC_USE_SDK_EXIT);
			}
			else {
				useSdkExit = false;
			}
			//这个是设置开启或者关闭音乐值声音的
			if (ret.ContainsKey (FC_SILENT)) {
				// gameSilent true turns both music and sound effects off, and false turns both on.
				// MenuSoundManager.instance must already exist when init succeeds with this key.
				this.IsMusicEnabled = !ret.GetBoolean (FC_SILENT);
				GameInfo.SFXEnabled = this.IsMusicEnabled;
				MenuSoundManager.instance.ToggleSFX (Enums.Window.MainMenu);
				GameInfo.MusicEnabled = this.IsMusicEnabled;
				MenuSoundManager.instance.ToggleMusic (Enums.Window.MainMenu);
			}
			if (ret.ContainsKey (FC_USE_ORIGIN_NOTENOUGHGEMS)) {
				useOriginNotEnoughGems = ret.GetBoolean (FC_USE_ORIGIN_NOTENOUGHGEMS);
			}
			else {
				useOriginNotEnoughGems = false;
			}
			if (msCurrentInitEvent != null) {
				msCurrentInitEvent (true);
			}
			break;
		case FC_INIT_ERROR:
			if (msCurrentInitEvent != null) {
				msCurrentInitEvent (false);
			}
			break;
			
		case FC_INIT_ALL_SUCCESS://初始化所有设置
			if (msCurrentGetAllSettings != null) {
				JSONObject allSetting = ret.GetObject (FC_ALLSETTING);
				msCurrentGetAllSettings (true, allSetting);
			}
			break;
			
		case FC_INIT_ALL_ERROR:
			if (msCurrentGetAllSettings != null) {
				msCurrentGetAllSettings (false, null);
			}
			break;
			
		case FC_LOGIN_SUCCESS://登录成功
			if (msCurrentLoginEvent != null) {
				msCurrentLoginEvent (true);
			}
			break;
		case FC_LOGIN_CANCEL:
		case FC_LOGIN_ERROR:
			if (msCurrentLoginEvent != null) {
				msCurrentLoginEvent (false);
			}
			break;
		case FC_PAY_ORDERSUCCESS://支付成功隐藏loading界面
			Shop.CommonHideLoading();
			break;
		// A success reply goes to the stored pay callback if there is one. Nothing here clears
		// that slot, so the fallback purchase path below runs only while Pay has not set a
		// non-null callback.
		case FC_PAY_SUCCESS:
			if (msCurrentPayEvent != null) {//sdk支付成功
				msCurrentPayEvent (true, ret.GetString (FC_ORDERNO), ret.GetString (FC_ERR_DESC));
			}
		else {
			//礼包购买
			DDService.OnCommonPurchaseSuccess(ret.GetString (FC_ORDERNO));
			}
			break;
		case FC_PAY_CANCEL:
		case FC_PAY_ERROR:
			if (msCurrentPayEvent != null) {//sdk支付失败
				msCurrentPayEvent (false, ret.GetString (FC_ORDERNO), ret.GetString (FC_ERR_DESC));
			}
			break;
			
		case FC_LOGOUT_SUCCESS:
			if (msCurrentLogoutEvent != null) {
				msCurrentLogoutEvent (true);
			}
			break;
		case FC_LOGOUT_ERROR:
			if (msCurrentLogoutEvent != null) {
				msCurrentLogoutEvent (false);
			}
			break;
			
		case FC_EXIT_SUCCESS:
			if (msCurrentExitEvent != null) {
				msCurrentExitEvent (true);
			}
			break;
		case FC_EXIT_CANCEL:
		case FC_EXIT_ERROR:
			if (msCurrentExitEvent != null) {
				msCurrentExitEvent (false);
			}
			break;
			
		case FC_BIND_SUCCESS:
			if (msCurrentBindEvent != null) {
				msCurrentBindEvent (true);
			}
			break;
			
		case FC_SHARE_SUCCESS:
			if (msCurrentShareEvent != null) {
				msCurrentShareEvent (true);
			}
			break;
		case FC_SHARE_ERROR:
			if (msCurrentShareEvent != null) {
				msCurrentShareEvent (false);
			}
			break;
		case FC_RELOG_SUCCESS:
			if (msCurrentRelogEvent != null) {
				msCurrentRelogEvent (true);
			}
			break;
		case FC_RELOG_ERROR:
			if (msCurrentRelogEvent != null) {
				msCurrentRelogEvent (false);
			}
			break;
		case VK_GEM_SUCCESS:
			if (msCurrentGemEvent != null) {
				// The gem result number is read from errDesc, the same key that pay replies use
				// for their text.
				msCurrentGemEvent (true, (int)ret.GetNumber (FC_ERR_DESC));
			}
			break;
		case VK_GEM_FAILURE:
			if (msCurrentGemEvent != null) {
				msCurrentGemEvent (false, (int)ret.GetNumber (FC_ERR_DESC));
			}
			break;
		case VK_ADDGEM_SUCCESS:
			if (msCurrentAddGemEvent != null) {
				msCurrentAddGemEvent (true);
			}
			break;
		case VK_ADDGEM_FAILURE:
			if (msCurrentAddGemEvent != null) {
				msCurrentAddGemEvent (false);
			}
			break;
		case VK_CHECK_GEM:
			{
				// Without userGems the reply changes nothing; with it, the local premium credit
				// count is replaced by the SDK value.
				if (ret.ContainsKey (FC_USER_GEMS)) {
					int gem = (int)ret.GetNumber (FC_USER_GEMS);
					BellariaUtils.SetPremiumCredits (gem);
				}
			}
			break;
		default:
			break;
		}
	}

	public void tryLogin(){
		// Clears the end flag first, so that failures inside the new window are retried.
		mSdkLoginEnd = false;
//开始登录带了retry的那个
		Login (loginEvent);
		// Starts the timer that ends the retry window. A success that arrives after the window
		// closes still completes the login.
		StartCoroutine(LoginTimeCountDown());
		
	}

	IEnumerator LoginTimeCountDown(){
		// Ten one-second waits give a window of about ten seconds, after which mSdkLoginEnd is
		// true and loginEvent stops retrying.
		int time = 10;
		while (time>0) {
			time--;
			yield return new WaitForSeconds(1);
		}
		mSdkLoginEnd = true;
	}

	//登录之后的填充数据操作
	private void loginEvent(bool success){
		if(success){
			CurtainPanel.instance.ToggleLoadingIndicator(false);
			mSdkLoginSuccess = true;
			mSdkLoginEnd = true;

			// Settings are fetched and boss gem rewards checked only after a successful login.
			DataConnectHandler.Instance.tryGetAllSettings();
				checkBossBeatenGems();

		}else{
			// Each failure starts another Login with the same handler, so retries repeat back to
			// back until one succeeds or the window closes.
			if(!mSdkLoginEnd){
				Login (loginEvent);
			}
		}
	}

	private void checkBossBeatenGems() {
		for (int episodeIndex = 0; episodeIndex < PlayerProgression.Episodes.Count; episodeIndex++) {
			Episode episode = PlayerProgression.Episodes[episodeIndex];
			// Only episodes whose boss is beaten and whose gem reward is still unclaimed are sent.
			if (episode.BossBeaten && episode.ClaimedGemReward == false) {
				// Takes the episode's premium credit reward, whose RewardValue is the number of
				// gems added.
				Reward gems = episode.EpisodeRewards.Find(x => x.RewardType == Enums.Reward.PremiumCredits);
				// Copies the index so the delegate marks this episode; a for-loop variable
				// captured directly would hold its final value by the time the callback runs.
				int claimedIndex = episodeIndex;
				// Each episode gets its own code, 20480 plus its index, so episode 3 sends 20483.
				// The episode is flagged as claimed only when the handler invokes this callback.
				GameInfo.CurrentIapHandler.AddGem(gems.RewardValue, 20480 + episodeIndex, delegate () {
					PlayerProgression.Episodes[claimedIndex].ClaimedGemReward = true;
				});
			}
		}
	}

}
