// Stands in for the Java side of the sign-in/billing/game-server SDK (com.fangcun.FCUnityBridge): init and login succeed, real-money payments answer cancelled, the gem wallet is kept in a file, remote settings come from settings.json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace com.fangcun
{
	public static class FCUnityBridge
	{
		// Every call that reached the SDK, one line each, e.g. "AddGem 20 4096".
		public static readonly List<string> Calls = new List<string>();

		private const string WALLET_FILE = "fcsdk_wallet.txt";

		private static string gameObjectName = "LorviRa";
		private static string callbackName = "onFinish";
		private static int approvedPayments;
		private static JObject settings;

		// For tests only: the next real-money payment succeeds instead of being cancelled.
		public static void ApproveNextPayment()
		{
			approvedPayments++;
		}

		// The gems the server holds for this player.
		private static int Gems
		{
			get { return File.Exists(WalletPath) ? int.Parse(File.ReadAllText(WalletPath).Trim()) : 0; }
			set { File.WriteAllText(WalletPath, value.ToString()); }
		}

		public static string getTdgaChannel()
		{
			Record("getTdgaChannel");
			return "local";
		}

		public static void init(string gameObject, string callback, int orientation, string extra)
		{
			Record("init " + gameObject + " " + callback + " " + orientation);
			gameObjectName = gameObject;
			callbackName = callback;
			Answer(100, new JObject { ["useSdkExit"] = false, ["useOriginNotEnoughGems"] = true });
		}

		public static void login()
		{
			Record("login");
			Answer(200, null, 1f);
			// Like the server, a signed-in player is told the gems held.
			Answer(904, new JObject { ["userGems"] = Gems }, 1f);
		}

		public static void pay(string uid, string productId, string productName, string productDesc, double price, int count, string ext)
		{
			Record("pay " + productId + " " + price);
			if (approvedPayments <= 0)
			{
				Answer(501, new JObject { ["orderNO"] = productId, ["errDesc"] = "cancelled" });
				return;
			}
			approvedPayments--;
			// The server credits bought gems to the wallet it keeps.
			JObject item = FindProduct(productId);
			if (item != null && (string)item["Type"] == "GEM")
			{
				Gems += (int)item["Value"];
			}
			Answer(500, new JObject { ["orderNO"] = productId, ["sdkOrderNO"] = "FC" + DateTime.Now.Ticks, ["errDesc"] = string.Empty });
		}

		public static void moreGame()
		{
			Record("moreGame");
		}

		public static void exit()
		{
			Record("exit");
			Answer(400, null);
		}

		public static void FriendShare(int imageIndex) => Share("FriendShare " + imageIndex);
		public static void FriendShare(byte[] screenShot) => Share("FriendShare screenshot");
		public static void WeiXinShare(int imageIndex) => Share("WeiXinShare " + imageIndex);
		public static void WeiXinShare(byte[] screenShot) => Share("WeiXinShare screenshot");

		private static void Share(string call)
		{
			Record(call);
			Answer(700, null);
		}

		public static void submit(string json)
		{
			Record("submit " + json);
		}

		public static void ShowRateDialog()
		{
			Record("ShowRateDialog");
		}

		public static void customService()
		{
			Record("customService");
		}

		public static void getAllSetting()
		{
			Record("getAllSetting");
			Answer(102, new JObject { ["allSetting"] = Settings.DeepClone() });
		}

		public static void AddGem(int gem, int code)
		{
			Record("AddGem " + gem + " " + code);
			Gems += gem;
			Answer(902, null);
			Answer(904, new JObject { ["userGems"] = Gems });
		}

		public static void GemPurchase(int cost, string item)
		{
			Record("GemPurchase " + cost + " " + item);
			int gems = Gems;
			if (gems >= cost)
			{
				Gems = gems - cost;
				Answer(900, new JObject { ["errDesc"] = 0 });
			}
			else
			{
				// 1 is the game's code for "not enough gems".
				Answer(901, new JObject { ["errDesc"] = 1 });
			}
			Answer(904, new JObject { ["userGems"] = Gems });
		}

		private static string WalletPath
		{
			get { return Path.Combine(Application.persistentDataPath, WALLET_FILE); }
		}

		private static JObject Settings
		{
			get
			{
				if (settings == null)
				{
					using (Stream stream = typeof(FCUnityBridge).Assembly.GetManifestResourceStream("Android/settings.json"))
					using (StreamReader reader = new StreamReader(stream))
					{
						settings = JObject.Parse(reader.ReadToEnd());
					}
				}
				return settings;
			}
		}

		private static JObject FindProduct(string productId)
		{
			JArray items = Settings["iapSetting"] as JArray;
			if (items == null) return null;
			foreach (JToken item in items)
			{
				if ((string)item["ID"] == productId) return item as JObject;
			}
			return null;
		}

		private static void Record(string call)
		{
			Calls.Add(call);
		}

		// UnitySendMessage(gameObject, callback, json) as the Java side does it; the sign-in takes a second, like the server's.
		private static void Answer(int errCode, JObject fields, float delay = 0)
		{
			JObject message = new JObject { ["errCode"] = errCode };
			if (fields != null) message.Merge(fields);
			Player.SendMessage(gameObjectName, callbackName, message.ToString(Newtonsoft.Json.Formatting.None), delay);
		}
	}
}
