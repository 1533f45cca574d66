// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency, AccountType): records the calls, sends nothing.
using System;
using System.Collections.Generic;

public enum AccountType
{
	ANONYMOUS,
	REGISTERED,
}

public static class TalkingDataGA
{
	// Every analytics call, one line each, e.g. "OnChargeSuccess gem_60...".
	public static readonly List<string> Calls = new List<string>();

	public static bool Started { get; private set; }

	public static void OnStart(string appId, string channelId)
	{
		Started = true;
		Record("OnStart " + appId + " " + channelId);
	}

	public static void OnEnd()
	{
		Started = false;
		Record("OnEnd");
	}

	public static string GetDeviceId()
	{
		return "device-" + Environment.MachineName;
	}

	internal static void Record(string call)
	{
		lock (Calls)
		{
			Calls.Add(call);
		}
	}
}

public class TDGAAccount
{
	public string AccountId { get; private set; }
	public AccountType Type { get; private set; }

	public static TDGAAccount SetAccount(string accountId)
	{
		TalkingDataGA.Record("SetAccount " + accountId);
		TDGAAccount account = new TDGAAccount();
		account.AccountId = accountId;
		return account;
	}

	public void SetAccountType(AccountType type)
	{
		Type = type;
		TalkingDataGA.Record("SetAccountType " + type);
	}
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
		TalkingDataGA.Record("OnChargeRequest " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
	}

	public static void OnChargeSuccess(string orderId)
	{
		TalkingDataGA.Record("OnChargeSuccess " + orderId);
	}
}
