/*
 * Builds JSON reports of the player's progress and spending and passes them as strings to
 * LorviRa.Instance.submit. It also fetches remote settings through LorviRa.Instance.getAllSetting
 * and uses them to set up purchases, gift-pack events and a notice. Each report starts with an
 * error_code field whose number tags the message kind: 1 full user data, 2 sign-in, 3 run start, 4
 * run end, 5 premium spend, 6 credit spend. postData composes the full snapshot from private
 * builders that read PlayerProgression, GameInfo and AchievementManager directly. The settings
 * request is bounded by mSdkAllSettingEnd, which a ten-second countdown coroutine or a successful
 * reply sets to true, ending retries.
 */
using UnityEngine;
using System.Collections;
using PelvoNia.JSON;

public class DataConnectHandler : MonoBehaviour
{
    private static DataConnectHandler _instance;
    public static DataConnectHandler Instance
    {
        get
        {
            // Resolves the component lazily. If none exists in the scene, it is added to the
            // GameObject of LorviRa.Instance and then looked up again, so the first access may
            // create it.
            if (_instance == null)
            {
                if (FindObjectOfType<DataConnectHandler>() == null)
                {
                    LorviRa.Instance.gameObject.AddComponent<DataConnectHandler>();
                }
                _instance = FindObjectOfType<DataConnectHandler>();
            }
            return _instance;
        }
    }
    
    /// <summary>
    /// Key under which each message builder stores its message-kind number.
    /// </summary>
    private const string error_code = "error_code";

    public bool mSdkIapSettingEnd = true;
    /// <summary>
    /// False only while a settings request is outstanding. tryGetAllSettings clears it, and a
    /// successful reply or the countdown sets it back.
    /// </summary>
    public bool mSdkAllSettingEnd = true;
    /// <summary>
    /// Notice text from the last settings reply that carried both Title and Content; otherwise it
    /// keeps its earlier value.
    /// </summary>
    public string title = string.Empty;
    public string content = string.Empty;

    public void postData()
    {
        JSONObject js = createUserDataJson();
        LorviRa.Instance.submit(js.ToString());
    }
    public void postCommonUserLog(int i)
    {
    }

    public void postPurchaseLog(Enums.CreditType currency, string type, int cost)
    {
        // Only premium credits and credits are reported; any other currency sends nothing.
        if (currency == Enums.CreditType.PremiumCredits)
        {
            JSONObject jsonObject = createUseGemJson(type, cost);
            LorviRa.Instance.submit(jsonObject.ToString());
        }
        else if (currency == Enums.CreditType.Credits)
        {
            JSONObject jsonObject = createUseCreditJson(type, cost);
            LorviRa.Instance.submit(jsonObject.ToString());
        }
    }

    private JSONObject createUserDataJson()
    {

        JSONObject jsonObject = createBaseJson();
        jsonObject.Add("Stats",createStatsJson());
        jsonObject.Add("Character",characterBought());
        jsonObject.Add("Characters", createCharactersJson());
        jsonObject.Add("Vehicle",vehicleBought());
        jsonObject.Add("Vehicles", createVehiclesJson());
        jsonObject.Add("Achievements", createAchievementsJson());
        jsonObject.Add("Checkpoints", createCheckpointsJson());
        jsonObject.Add("Items", createItemsJson());
        jsonObject.Add("Events", createEventjson());

        return jsonObject;
    }

    private int characterBought()
    {
        // Bitmask with bit ID set for each bought character. For example, IDs 0 and 3 bought give
        // 1 + 8 = 9.
        int mask = 0;
        foreach (FreakData.Character c in PlayerProgression.Characters)
        {
            if (c.Bought)
            {
                int i = (byte)c.ID;
                mask += (int)Mathf.Pow(2, i);
            }
        }
        return mask;
    }
    
    private JSONArray createCharactersJson()
    {
        
        JSONArray jsonArray = new JSONArray();
        
        foreach (FreakData.Character c in PlayerProgression.Characters)
        {

            JSONObject characterJson = new JSONObject();
            // The ID is narrowed to a byte, the same value characterBought uses as the bit
            // position.
            characterJson.Add("Id",(byte)c.ID);
            characterJson.Add("Level",c.CurrentLevel);
            jsonArray.Add(characterJson);
        }
        
        return jsonArray;
    }
    
    private int vehicleBought()
    {
        // Same bitmask scheme as characterBought, keyed by vehicle type.
        int mask = 0;
        foreach (FreakData.Vehicle v in PlayerProgression.Vehicles)
        {
            if (v.Bought)
            {
                int i = (byte)v.Type;
                mask += (int)Mathf.Pow(2, i);
            }
        }
        return mask;
    }
    
    private JSONArray createVehiclesJson()
    {
        
        JSONArray jsonArray = new JSONArray();
        
        foreach (FreakData.Vehicle v in PlayerProgression.Vehicles)
        {

            JSONObject vehicleJson = new JSONObject();
            vehicleJson.Add("Id",(byte)v.Type);
            
            // Packs the four upgrade counts as decimal digits with top speed in the thousands, so
            // 3, 2, 1 and 4 give 3214. A count above 9 carries into the next digit, so each
            // decodes cleanly only while it is below 10.
            int upgrades = 0;
            upgrades+=v.TopSpeedUpgrades*1000;
            upgrades+=v.SpinUpgrades*100;
            upgrades+=v.TireUpgrades*10;
            upgrades+=v.SuspensionUpgrades;
            vehicleJson.Add("Upgrade",upgrades);
            jsonArray.Add(vehicleJson);
        }
        
        return jsonArray;
    }
    
    private JSONArray createAchievementsJson()
    {
        
        JSONArray jsonArray = new JSONArray();
        
        foreach (Achievement achievement in AchievementManager.Achievements)
        {
            
            JSONObject achievementJson = new JSONObject();
            achievementJson.Add("Id",(byte)achievement.AchievementType);
            achievementJson.Add("Progress",achievement.LevelsCompleted);
            achievementJson.Add("Complete",achievement.IsDone);
            jsonArray.Add(achievementJson);
        }
        
        return jsonArray;
    }

    private JSONObject createBaseJson()
    {
        JSONObject jsonObject = new JSONObject
        {
            {error_code, 1},
            {"Credit",PlayerProgression.Credits},
            {"PremiumCredit",PlayerProgression.PremiumCredits},
        };
        return jsonObject;
    }
    private JSONObject createStatsJson()
    {
        JSONObject jsonObject = new JSONObject
        {
            {"Time",(int)PlayerProgression.Stats.OverallGametime},
            {"Meters",(int)PlayerProgression.Stats.MetersTravelled}
        };        
        return jsonObject;
    }
    private JSONArray createCheckpointsJson()
    {
        JSONArray jsonArray = new JSONArray();       
        
        // Ids run across all episodes starting at 1, while E is the zero-based episode index. With
        // two checkpoints per episode, episode 1's first checkpoint is Id 3.
        int checkpointId=0;
        for (int e = 0; e<PlayerProgression.Episodes.Count; e++)
        {
            FreakData.Episode episode=PlayerProgression.Episodes[e];
            for (int k=0; k<episode.Checkpoints.Count; k++)
            {
                
                CheckpointData CPdata=episode.Checkpoints[k];
                JSONObject checkpointJson = new JSONObject();
                checkpointJson.Add("E",e);
                checkpointId++;
                checkpointJson.Add("Id",checkpointId);
                // Star is nonzero only when objective 0 is done, which adds 4. A boss then adds 8
                // (12 total), while a normal checkpoint adds 2 and 1 for objectives 1 and 2 (up to
                // 7). Objectives[0] is always read; [1] and [2] are read only for a cleared
                // non-boss checkpoint.
                int star=0;
                if (CPdata.Objectives[0].Done)
                {
                    star+=4;
                    if (!CPdata.Boss)
                    {
                        if (CPdata.Objectives[1].Done)
                        {
                            star+=2;
                        }        
                        if (CPdata.Objectives[2].Done)
                        {
                            star+=1;
                        }
                    }
                    else
                    {
                        star+=8;
                    }
                }
                checkpointJson.Add("Star",star);
                jsonArray.Add(checkpointJson);
            }
        }
        return jsonArray;
    }
    
    private JSONArray createItemsJson()
    {
        JSONArray jsonArray = new JSONArray();
        // Only each item's count is sent, so its position in the array identifies the item.
        for (int i=0; i<PlayerProgression.FreakItems.Count; i++)
        {
            jsonArray.Add(PlayerProgression.FreakItems[i].Count);
        }
        return jsonArray;
    }

    private JSONArray createEventjson()
    {
        JSONArray jsonArray = new JSONArray();
        return jsonArray;
    }
    private JSONObject createSignInJson()
    {
        JSONObject jsonObject = new JSONObject
        {
            {error_code, 2},
            {"total",PlayerProgression.TotalSigninDay},
            {"current",PlayerProgression.CurrentSigninDay}
        };
        return jsonObject;
    }
    private JSONObject createStartJson()
    {
        JSONObject jsonObject = new JSONObject
        {
            {error_code, 3},
            {"episode",(byte)GameInfo.CurrentEpisodeData.Code},
            {"checkPoint",GameInfo.CurrentCheckpoint},
            {"character",(byte)GameInfo.CurrentCharacter.ID},
            {"vehicle",(byte)GameInfo.CurrentVehicle.Type}
        };
        return jsonObject;
    }

    private JSONObject createEndJson()
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(error_code,4);
        jsonObject.Add("episode",(byte)GameInfo.CurrentEpisodeData.Code);
        jsonObject.Add("checkPoint",GameInfo.CurrentCheckpoint);
        jsonObject.Add("character",(byte)GameInfo.CurrentCharacter.ID);
        jsonObject.Add("vehicle",(byte)GameInfo.CurrentVehicle.Type);
        // Uses the checkpoint list's weights without the boss bit: objective 0 adds 4 (1 + 3),
        // objective 1 adds 2 and objective 2 adds 1, so all three give 7. Each objective counts on
        // its own here, so 3 is possible with objective 0 undone.
        int star=0;
        if (GameInfo.CurrentCheckpointData.Objectives[0].Done)
        {
            star++;
            star+=3;
        }
        if (GameInfo.CurrentCheckpointData.Objectives[1].Done)
        {
            star++;
            star+=1;
        }
        if (GameInfo.CurrentCheckpointData.Objectives[2].Done)
        {
            star++; 
        }
        jsonObject.Add("Star",star);
        return jsonObject;
    }
    private JSONObject createUseGemJson(string type,int cost)
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(error_code,5);
        jsonObject.Add("type",type);
        jsonObject.Add("Cost",cost);
        // GEMS is the premium balance read now minus cost; for example, 50 held and a cost of 20
        // report 30.
        jsonObject.Add("GEMS",PlayerProgression.PremiumCredits-cost);
        return jsonObject;
    }
    private JSONObject createUseCreditJson(string type,int cost)
    {
        JSONObject jsonObject = new JSONObject();
        jsonObject.Add(error_code,6);
        jsonObject.Add("type",type);
        jsonObject.Add("Cost",cost);
        // Same as the gem report, with tag 6 and the credit balance minus cost.
        jsonObject.Add("Credits",PlayerProgression.Credits-cost);
        return jsonObject;
    }

    public void tryGetAllSettings ()
    {
        // Without a completed login this only asks LorviRa to log in, so the settings must be
        // requested again afterwards.
        if (LorviRa.Instance.mSdkLoginSuccess)
        {
            // The flag is cleared before the countdown starts; otherwise its loop would exit at
            // once and end the request window.
            mSdkAllSettingEnd = false;
            StartCoroutine(getAllSettingCountDown());
            LorviRa.Instance.getAllSetting(getAllSettingEvent);
        }
        else
        {
            LorviRa.Instance.tryLogin();
        }
    }

    IEnumerator getAllSettingCountDown ()
    {
        // Waits about ten seconds, checking once a second. When the loop ends, by timeout or by a
        // reply, the flag is set so retries in getAllSettingEvent stop.
        int time = 10;
        while (time > 0 && !mSdkAllSettingEnd)
        {
            time--;
            yield return new WaitForSeconds(1);
        }
        mSdkAllSettingEnd = true;
    }

    private void getAllSettingEvent (bool success, JSONObject allSetting)
    {
        if (success)
        {
            // Replaces the purchase handler with one built from iapSetting, then applies gift
            // packs and the notice before marking the settings done.
            JSONArray iapSettings = allSetting.GetArray("iapSetting");
            GameInfo.CurrentIapHandler = new AndroidIapHandler(iapSettings);
            JSONArray giftPackSettings = allSetting.GetArray("giftpackSetting");
            HandleGifts(giftPackSettings);
            JSONObject noticeSetting = allSetting.GetObject("noticeSetting");
            HandleNotice(noticeSetting);
            // A mode of 0 sets buy_white; any other value clears it.
            int purchaseMode = (int)allSetting.GetNumber("putchaseMode");
            GameInfo.buy_white = (purchaseMode == 0);
            LorviRa.Instance.mSdkIapSettingSuccess = true;
            mSdkAllSettingEnd = true;
        }
        else if (!mSdkAllSettingEnd)
        {
            // A failed reply is retried at once for as long as the countdown has not ended the
            // request.
            LorviRa.Instance.getAllSetting(getAllSettingEvent);
        }
    }
    
    private void HandleGifts(JSONArray jsonArray)
    {
        // Each entry must be an object with Name, ID, ST, ET, CT, CS and CE; CT is cast to
        // GiftPack.cycleType.
        foreach (JSONValue v in jsonArray)
        {
            JSONObject gift = v.Obj;
            
            string Name = gift.GetString("Name");
            int ID = (int)gift.GetNumber("ID");
            
            string sts = gift.GetString("ST");
            // The server's dates are read in the invariant culture, whatever the device's; a
            // string it cannot parse throws, which stops the rest of the list.
            System.DateTime ST = System.Convert.ToDateTime(sts, System.Globalization.CultureInfo.InvariantCulture);
            string ets = gift.GetString("ET");
            System.DateTime ET = System.Convert.ToDateTime(ets, System.Globalization.CultureInfo.InvariantCulture);
            
            int CT = (int)gift.GetNumber("CT");
            
            string css = gift.GetString("CS");
            System.DateTime CS = System.Convert.ToDateTime(css, System.Globalization.CultureInfo.InvariantCulture);
            string ces = gift.GetString("CE");
            System.DateTime CE = System.Convert.ToDateTime(ces, System.Globalization.CultureInfo.InvariantCulture);

            // A known event keeps its reclaimed count and maxReclaim from GameInfo.getGiftPack,
            // while its dates and cycle come from the server.
            if (PlayerProgression.Events.ContainsKey(Name))
            {
                int reclaimed = GameInfo.getGiftPack(Name).reclaimed;
				int maxReclaim = GameInfo.getGiftPack(Name).maxReclaim;
                GiftPack pack = new GiftPack(Name, ID, ST, ET, (GiftPack.cycleType)CT, CS, CE, maxReclaim, reclaimed);
                PlayerProgression.Events[Name] = pack;
            }
            else 
            {
                // A new event starts with nothing reclaimed and one reclaim allowed, except
                // event_level with 4 and event_3star with 5.
                GiftPack pack = new GiftPack(Name, ID, ST, ET, (GiftPack.cycleType)CT, CS, CE, 1, 0);
				if (Name == "event_level")
				{
					pack.maxReclaim = 4;
				}
				else if (Name == "event_3star")
				{
					pack.maxReclaim = 5;
				}
				PlayerProgression.Events.Add(Name, pack);
            }
            
        }
    }

    private void HandleNotice(JSONObject notice)
    {
        // Without both Title and Content, the old text and ShowNotice stay as they were.
        if (notice.ContainsKey("Title") && notice.ContainsKey("Content"))
        {
            title = notice.GetString("Title");
            content = notice.GetString("Content");

            // Turns the two-character sequence backslash-n sent by the server into real line
            // breaks.
            content = content.Replace("\\n", "\n");
			// A Show value of 1 enables the notice; any other number disables it.
			int show = (int)notice.GetNumber("Show");
			GameInfo.ShowNotice = (show == 1);
        }
    }
}
