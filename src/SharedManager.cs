/*
 * Asks native iOS code to send a share message for a given scene id, then forwards the result to
 * DDService. The singleton's RequestShared passes its object name and the sharedCallBack method
 * name, and the native side's later string reply is mapped to OnShareFinished true or false.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SharedManager : MonoBehaviour
{
    private const string CALL_BACK_CODE_OK = "100";
    private const string CALL_BACK_CODE_FAIL = "101";

    public static int SCENE_CODE_LT = 0;
    public static int SCENE_CODE_PYQ = 1;

    static SharedManager instance;
    public static SharedManager Instance
    {
        get
        {
            // An existing SharedManager in the scene is preferred, and a new object is created
            // only when none is found.
            if (instance == null)
            {
                if (FindObjectOfType<SharedManager>() == null)
                {
                    instance = new GameObject("SharedManager").AddComponent<SharedManager>();
                }
                else
                {
                    instance = FindObjectOfType<SharedManager>();
                }
            }
            return instance;
        }
    }

	[DllImport("__Internal", EntryPoint = "requestSendMegToWXForCPP")]
	public static extern void requestSendMegToWXForCPP(string ObjName, string FuncName, int sceneId);

	public void sharedCallBack(string code)
	{
		switch (code) {
		case CALL_BACK_CODE_OK:
			Debug.Log ("share Request ok");
                    DDService.OnShareFinished(true);
			break;
		case CALL_BACK_CODE_FAIL:
			Debug.Log ("share Request Error");
                    DDService.OnShareFinished(false);
			break;
		default:
			break;
		}
	}

	public void RequestShared(int sceneId)
	{
		requestSendMegToWXForCPP (this.gameObject.name, "sharedCallBack", sceneId);
		Debug.Log ("Request share");
	}
}
