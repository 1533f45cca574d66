// Stands in for the TalkingData Game Analytics SDK (TalkingDataGA, TDGAAccount, TDGAVirtualCurrency, AccountType): sends nothing.
using System;

public enum AccountType
{
	ANONYMOUS,
}

public static class TalkingDataGA
{
	public static void OnStart(string appId, string channelId)
	{
	}

	public static void OnEnd()
	{
	}

	public static string GetDeviceId() => "device-" + Environment.MachineName;
}

public class TDGAAccount
{
	public static TDGAAccount SetAccount(string accountId) => new TDGAAccount();

	public void SetAccountType(AccountType type)
	{
	}
}

public static class TDGAVirtualCurrency
{
	public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
	{
	}

	public static void OnChargeSuccess(string orderId)
	{
	}
}
