/*
 * On Start, initializes LorviRa and its SDK. Success sets the static mSdkInitializeFinished flag
 * and requests a login, while failure is only logged.
 */
using UnityEngine;

public class LorviRaInit : MonoBehaviour 
{

    public static bool mSdkInitializeFinished = false;

	void Start () 
    {
        LorviRa.Initialize();
        LorviRa.Instance.InitSDK(OnInitSuccess, OnInitFailed);
	}

    private void OnInitSuccess(bool flag)
    {
        Debug.Log("LorviRa Initialize Success!");
        mSdkInitializeFinished = true;
        LorviRa.Instance.tryLogin();
    }

    private void OnInitFailed(bool flag)
    {
        Debug.Log("LorviRa Initialize Failed!");
    }
	
}
