/*
 * Combines rewarded video ads and sharing behind one native iOS bridge object. RequestAD and
 * RequestShared each pass this object's name plus a callback method name, so ad codes reach
 * ADCallBack and share codes reach sharedCallBack. That routing is why the two code sets can reuse
 * the same strings, such as "100". A finished ad grants through DDService, while share results go
 * to the callback stored by the last RequestShared call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class VkIOSSDK : MonoBehaviour
{
	private const string AD_REUQEST = "100";
	private const string AD_REUQEST_ERROR = "101";
	private const string AD_REUQEST_OK = "102";
	private const string AD_PLAY_ERROR = "201";
	private const string AD_PLAY_OK = "202";
	private const string AD_PLAY_CANCEL = "203";
	private const string AD_PLAY_FINISH = "204";

	private const string CALL_BACK_CODE_OK = "100";
	private const string CALL_BACK_CODE_FAIL = "101";

	public delegate void ShareCallBackEvent(bool flag);

    public static int SCENE_CODE_LT = 0;
    public static int SCENE_CODE_PYQ = 1;
    /// <summary>
    /// Holds only the most recent callback, so a second RequestShared before the first reply
    /// replaces it and both replies go to the newer callback.
    /// </summary>
    public ShareCallBackEvent shareCallBack;

	static VkIOSSDK instance;
	public static VkIOSSDK Instance
	{
		get
		{
			if (instance == null)
			{
                if (FindObjectOfType<VkIOSSDK>() == null)
                {
                    instance = new GameObject("VkIOSSDK").AddComponent<VkIOSSDK>();
                }
                else
                {
                    instance = FindObjectOfType<VkIOSSDK>();
                }
			}
			return instance;
		}
	}

    [DllImport("__Internal", EntryPoint = "requestVideoADForCPP")]
    public static extern void requestVideoADForCPP(string ObjName, string FuncName);

	public void ADCallBack(string code)
	{
		switch (code) 
		{
		// The request-started code is accepted and ignored, and any code not listed also does
		// nothing.
		case AD_REUQEST:
			break;
		case AD_REUQEST_ERROR:
			Debug.Log ("AD Request Error");
			break;
		case AD_REUQEST_OK:
			Debug.Log ("AD Request OK");
			break;
		case AD_PLAY_ERROR:
			Debug.Log ("AD Play Error");
			break;
		case AD_PLAY_OK:
			Debug.Log ("AD Play OK");
			break;
		case AD_PLAY_CANCEL:
			Debug.Log ("AD Play Cancel");
			break;
		case AD_PLAY_FINISH:
                DDService.OnPurchaseGasSuccess("watch_ad");
                break;
        default:
			break;
		}
	}

	public void RequestAD()
	{
		requestVideoADForCPP (this.gameObject.name, "ADCallBack");
		Debug.Log ("Request AD");
	}

	[DllImport("__Internal", EntryPoint = "requestSendMegToWXForCPP")]
	public static extern void requestSendMegToWXForCPP(string ObjName, string FuncName, int sceneId);

	public void sharedCallBack(string code)
	{
		switch (code) {
		case CALL_BACK_CODE_OK:
			Debug.Log ("share Request ok");
			shareCallBack(true);
			break;
		case CALL_BACK_CODE_FAIL:
			Debug.Log ("share Request Error");
			shareCallBack(false);
			break;
		default:
			break;
		}
	}

    public void RequestShared(int sceneId, ShareCallBackEvent callback)
	{
        shareCallBack = callback;
		requestSendMegToWXForCPP (this.gameObject.name, "sharedCallBack", sceneId);
		Debug.Log ("Request share");
	}
	
}
