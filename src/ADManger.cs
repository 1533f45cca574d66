/*
 * Asks native iOS code to load and play a rewarded video ad, then reacts to the status codes the
 * native side sends back. A singleton that is found or created on demand calls RequestAD, which
 * passes its own object name and the name of ADCallBack to the native entry point. The reply later
 * arrives as a string code in ADCallBack, and only the play-finished code grants anything, through
 * DDService.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ADManger : MonoBehaviour {
	private const string CODE_REUQEST = "100";
	private const string CODE_REUQEST_ERROR = "101";
	private const string CODE_REUQEST_OK = "102";
	private const string CODE_PLAY_ERROR = "201";
	private const string CODE_PLAY_OK = "202";
	private const string CODE_PLAY_CANCEL = "203";
	private const string CODE_PLAY_FINISH = "204";

    private static ADManger instance;
    public static ADManger Instance
    {
        get
        {
            // An ADManger already in the scene is reused first, and a new object is created only
            // when none is found.
            if (instance == null)
            {
                if (FindObjectOfType<ADManger>() == null)
                {
                    instance = new GameObject("ADManager").AddComponent<ADManger>();
                }
                else
                {
                    instance = FindObjectOfType<ADManger>();
                }
            }
            return instance;
        }
    }

    [DllImport("__Internal", EntryPoint = "requestVideoADForCPP")]
    public static extern void requestVideoADForCPP(string ObjName,string FuncName);
    public void ADCallBack(string code)
	{
		switch (code) 
		{
		case CODE_REUQEST:
			break;
		case CODE_REUQEST_ERROR:
			Debug.Log ("AD Request Error");
			break;
		case CODE_REUQEST_OK:
			Debug.Log ("AD Request OK");
			break;
		case CODE_PLAY_ERROR:
			Debug.Log ("AD Play Error");
			break;
		case CODE_PLAY_OK:
			Debug.Log ("AD Play OK");
			break;
		case CODE_PLAY_FINISH:
                DDService.OnPurchaseGasSuccess("watch_ad");
                break;
        default:
			break;
		}
	}

	public void RequestAD()
	{
		// The reply is addressed by these two strings, so renaming ADCallBack or this object stops
		// the result from arriving.
		requestVideoADForCPP (this.gameObject.name, "ADCallBack");
		Debug.Log ("Request AD");
	}


}
