/*
 * Wraps an analytics SDK session and payment reporting in a persistent singleton component. The
 * session starts when the component is first created, ends on pause or destroy, and starts again
 * on resume.
 */
using UnityEngine;
using System;

public class TalkingDataManager : MonoBehaviour {
	private static TalkingDataManager instance;
	
	private string AppID = "YOUR_TALKINGDATA_APP_ID";
	
	public static TalkingDataManager Instance {
		get {
			// Reuses an object named Talkingdata when one exists, adding and starting the
			// component only when it is missing; a component already attached is not started
			// again.
			if (instance == null) {
				if (GameObject.Find("Talkingdata") == null) {
					GameObject ta = new GameObject("Talkingdata");
					DontDestroyOnLoad(ta);
					instance = ta.AddComponent<TalkingDataManager>();
					instance.StartTalkingData();
				} else {
					GameObject ta = GameObject.Find("Talkingdata");
					if (ta.GetComponent<TalkingDataManager>() == null) {
						instance = ta.AddComponent<TalkingDataManager>();
						instance.StartTalkingData();
					} else {
						instance = ta.GetComponent<TalkingDataManager>();
					}
				}
			}
			return instance;
		}
	}
	
	private void StartTalkingData() {
		TalkingDataGA.OnStart(AppID, LorviRa.TdgaChannel);
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			StopTalkingData();
		} else {
			StartTalkingData();
		}
	}
	
	private void StopTalkingData() {
		TalkingDataGA.OnEnd();
	}
	
	void OnDestroy() {
		StopTalkingData();
	}
	
	// 进入游戏
	public void EnterGame() {
		TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
		account.SetAccountType(AccountType.ANONYMOUS);
		
	}
	
	private string OrderID;

	// 支付请求
	public void OnPurchaseRequest(PurchaseItem item) {
		// OrderID joins the item ID and the local time string. OnPurchaseSuccess reports only the
		// latest request's order, so each success must follow its own request.
		OrderID = item.ID + DateTime.Now.ToString();
		TDGAVirtualCurrency.OnChargeRequest(OrderID, item.ID, item.Price, item.Currency, item.Value, "");
	}

	// 支付成功
	public void OnPurchaseSuccess() {
		TDGAVirtualCurrency.OnChargeSuccess(OrderID);
	}
}
