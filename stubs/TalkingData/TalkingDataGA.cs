// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency, AccountType): sends nothing, writes each call it receives to the log, one line each.
using System;

public enum AccountType
{
	ANONYMOUS,
}

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
		Log("session start " + appId + " " + channelId);
	}

	public static void OnEnd()
	{
		Log("session end");
	}

	public static string GetDeviceId() => "device-" + Environment.MachineName;

	internal static void Log(string call)
	{
		Console.WriteLine("talkingdata " + call);
	}
}

public class TDGAAccount
{
	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Log("account " + accountId);
		return new TDGAAccount();
	}

	public void SetAccountType(AccountType type)
	{
		TalkingDataGA.Log("account type " + type);
	}
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TalkingDataGA.Log("charge request " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount);
	}

	public static void OnChargeSuccess(string orderId)
	{
		TalkingDataGA.Log("charge success " + orderId);
	}
}
