/*
 * Handles the results of in-app purchases and share actions as static callbacks. Each callback
 * updates PlayerProgression (fuel, credits, vehicles or refresh times) and refreshes whichever
 * menu or in-game UI manager is present, and several of them save player data.
 * OnCommonPurchaseSuccess dispatches on the purchased item's type and hands gift packs to
 * OnGiftPackSuccess. Daily limits are kept by storing the next allowed time as the coming
 * midnight. The callbacks use no state of the singleton instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DDService
{
	private static DDService instance = null;
	
	/// <summary>
	/// Created lazily on first access; Init has an empty body, so creation only logs a message.
	/// </summary>
	public static DDService Instance {
		get {
			if (instance == null) {
				instance = new DDService();
				instance.Init();
				Debug.Log("Billing services created");
			}
			return instance;
		}
	}
	
	private bool isReady = false;
	private static bool _billingDebugMode = false;
	
	private static Dictionary<string, int> dy;
	
	public void Init()
	{
	}
	
	// Billing Handler
	public static void OnPurchaseGasSuccess(string id) 
	{
		// Fuel is raised to the maximum only when below it, so fuel already above the maximum is
		// kept.
		if( PlayerProgression.Fuel < PlayerProgression.MaxFuel ) {
			PlayerProgression.Fuel = PlayerProgression.MaxFuel;
		}
		
		UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
		UIManagerMenu.instance.UpdateStats();
		
		// For the once-a-day full-fuel item, the next purchase opens at the coming midnight: at
		// 15:30 on day D the refresh time becomes day D+1 at 00:00.
		if(GameInfo.CurrentIapHandler.PurchasableItems.Find(x => x.ID.Equals(id)).Type.Equals("1fullfuel"))
        {
            DateTime today = System.DateTime.Now.AddDays(1);
            PlayerProgression.NextOneYuanFullFuelRefreshTime = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
            FuelDialog.Instance.Refresh();
        }
		
		BellariaUtils.SavePlayerData();
	}
	
	public static void OnShareFinished(bool success)
	{
		if(SigninPanel.Instance.CanShareReward() && success)
		{
			SignReward reward;
			// While today's sign-in is still open, the current day's reward is granted; otherwise
			// the entry one day back is used.
			if(SigninPanel.Instance.CanSignin())
			{
				reward = SigninPanel.Instance.GetSigninRewardItem(PlayerProgression.CurrentSigninDay);
			}else{
				reward = SigninPanel.Instance.GetSigninRewardItem(PlayerProgression.CurrentSigninDay - 1);
			}
			// The refresh time, the save and the reward dialog happen only inside the callback
			// passed to GetSigninReward.
			SigninPanel.Instance.GetSigninReward(reward, ()=>
			{
				DateTime today = System.DateTime.Now.AddDays(1);
            	PlayerProgression.NextShareRewardRefreshTime = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
				BellariaUtils.SavePlayerData();
				UIManagerMenu.instance.ShowRewardDialog(new List<SignReward>(){reward});
			});
		}
	}
	
	public static void OnInGameShareFinished(bool success)
	{
		if(success)
		{
			DateTime today = System.DateTime.Now;
			// A reward is given only when now is past the stored refresh time; a zero or negative
			// difference means it was already taken.
			TimeSpan timeSub = today.Subtract(PlayerProgression.NextInGameShareRewardRefreshTime);
			bool ok = (timeSub.TotalSeconds > 0);
			if(ok)
			{
				DateTime nextTime = System.DateTime.Now.AddDays(1);
				PlayerProgression.NextInGameShareRewardRefreshTime = new DateTime(nextTime.Year, nextTime.Month, nextTime.Day, 0, 0, 0);
				// The same TokenCount is added to credits and passed to GetToken.
				PlayerProgression.Credits += GameEvents.instance.TokenCount;
				GameEvents.instance.GetToken(GameEvents.instance.TokenCount);
				
				UIManagerGame.instance.ShowRewards(UIManagerGame.instance.VictoryPanel.transform.FindChild("Rewards Container"), null);
				UIManagerGame.instance.UpdateCredits(PlayerProgression.Credits);
			}
		}
	}
	
	
	public static void OnCommonPurchaseSuccess(string id) {
		TalkingDataManager.Instance.OnPurchaseSuccess();
		PurchaseItem item = GameInfo.CurrentIapHandler.PurchasableItems.Find (x => x.ID.Equals (id));
		// Item types not listed here grant nothing but are still counted, shown and saved below.
		switch (item.Type) 
		{
			// buy gems
		case "GEM":
			BellariaUtils.AddPremiumCredits(item.Value);
			break;
		case "1fullfuel":
			// next purchase can be after midnight
			System.DateTime today = System.DateTime.Now.AddDays(1);
            PlayerProgression.NextOneYuanFullFuelRefreshTime = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
			FuelDialog.Instance.Refresh();
			if( PlayerProgression.Fuel < PlayerProgression.MaxFuel ) {
				PlayerProgression.Fuel = PlayerProgression.MaxFuel;
			}
			break;
		case "fullfuel":
			if( PlayerProgression.Fuel < PlayerProgression.MaxFuel ) {
				PlayerProgression.Fuel = PlayerProgression.MaxFuel;
			}
			break;
		case "giftpack":
			OnGiftPackSuccess(item);
			break;
		}
		// Gift packs are left out of the charge statistics; the menu counter is used in preference
		// to the in-game one.
		if(item.Type != "giftpack")
		{
			if(StatsCounter_Menu.instance) {
				StatsCounter_Menu.instance.AddChargeCount();
				StatsCounter_Menu.instance.AddChargeValue((int)item.Price);
			}else if(StatsCounter.instance) {
				StatsCounter.instance.AddCharge();
				StatsCounter.instance.AddChargeValue((int)item.Price);
			}
		}
		
		if(UIManagerMenu.instance != null)
		{
			UIManagerMenu.instance.UpdateStats();
			UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
		}else if(UIManagerGame.instance != null)
		{
			UIManagerGame.instance.SetLoadingMask(false, "Facebook.Processing");
		}
		
		PlayerProgression.Paid = true;
		BellariaUtils.SavePlayerData();
	}
	
	public static void OnGiftPackSuccess(PurchaseItem purchaseItem)
	{
		FreakData.Vehicle v = null;
		// Value picks the pack's content and is also the index set in PackageBought, so it must
		// fall inside that array.
		switch (purchaseItem.Value)
		{
		case (0):
		    BellariaUtils.AddCredits(10000);
		    break;
		case (1):
			v = BellariaUtils.CreateVehicle(Enums.Vehicle.First, Enums.VehicleLevel.Level_A);
			// Inserting at index 0 puts the new vehicle first in the list.
			PlayerProgression.Vehicles.Insert(0, v);
		    break;
		case (2):
			v= BellariaUtils.CreateVehicle(Enums.Vehicle.Fourth, Enums.VehicleLevel.Level_A);
			PlayerProgression.Vehicles.Insert(0, v);
		    break;
		case (3):
			v= BellariaUtils.CreateVehicle(Enums.Vehicle.Second, Enums.VehicleLevel.Level_S);
			PlayerProgression.Vehicles.Insert(0, v);
		    break;
		case (4):
			// The no-death flag is set now, and its end is stored as seven days from now.
			GameInfo.wontDie = true;
		    PlayerProgression.WontDieDisable = System.DateTime.Now.AddDays(7);
		    break;
		case(5):
			v= BellariaUtils.CreateVehicle(Enums.Vehicle.First, Enums.VehicleLevel.Level_S);
			PlayerProgression.Vehicles.Insert(0, v);
		    break;
		}
		
		PlayerProgression.PackageBought[purchaseItem.Value] = true;
	}
	
	public static void OnCommonPurchaseFailure(string id) 
	{
		// Only one UI manager is updated, the menu one when it exists; nothing is saved on
		// failure.
		if( UIManagerMenu.instance != null)
		{
			UIManagerMenu.instance.SetLoadingMask( false, "Facebook.Processing" );
			UIManagerMenu.instance.ShowFailedDialog(true);
			UIManagerMenu.instance.UpdateStats();
		}else if(UIManagerGame.instance != null)
		{
			UIManagerGame.instance.SetLoadingMask( false, "Facebook.Processing" );
			UIManagerGame.instance.ShowPurchaseFailedDialog();
		}
	}
}
