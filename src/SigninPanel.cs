/*
 * Runs a seven-day daily sign-in reward cycle stored in PlayerProgression. Start compares the
 * clock with NextSignRefreshTime to unlock or lock the button, resets a broken streak, then ticks
 * off the days already claimed. A click looks up the reward for CurrentSigninDay and grants it.
 * The success callback advances the day counters, sets the next refresh to the following local
 * midnight and saves. Premium rewards finish through the IAP handler's callback; every other
 * listed type calls it at once.
 */
using System;
using UnityEngine;

public class SigninPanel : MonoBehaviour {

    private static SigninPanel instance;

    public static SigninPanel Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<SigninPanel>();
            }
            return instance;
        }
    }

    private void Start() {
        DateTime currentTime = DateTime.Now;
        TimeSpan timeSpan = currentTime.Subtract(PlayerProgression.NextSignRefreshTime);

        if (timeSpan.TotalSeconds > 0) {
            EnableSignButton();

            // A claim sets the refresh to the next midnight. Returning any time on that day keeps
            // the streak, but returning at 01:00 the day after is 25 h late and resets it. Day 7
            // also wraps to 0, which keeps CurrentSigninDay a valid SignRewards index.
            if (timeSpan.TotalDays > 1 || PlayerProgression.CurrentSigninDay >= 7) {
                PlayerProgression.CurrentSigninDay = 0;
            }
        }
        else {
            DisableSignButton();
        }

        RefreshRewards();
    }

    void EnableSignButton() {
        transform.FindChild("Reward Board/Sign in Button").GetComponent<Button>().Disabled = false;
        transform.FindChild("Reward Board/Sign in Button/sprite object/sprite").GetComponent<SpriteRenderer>().color = Color.white;

        SetText(false);
    }
    void DisableSignButton() {
        transform.FindChild("Reward Board/Sign in Button").GetComponent<Button>().Disabled = true;
        transform.FindChild("Reward Board/Sign in Button/sprite object/sprite").GetComponent<SpriteRenderer>().color = Color.gray;

        SetText(true);
    }

    void SetText(bool signed) {
        transform.FindChild("Reward Board/Sign in Button/sprite object/signed_text").gameObject.SetActive(signed);
        transform.FindChild("Reward Board/Sign in Button/sprite object/signin_text").gameObject.SetActive(!signed);
    }
    void RefreshRewards() {
        for (int i = 0; i < 7; i++) {
            // Days before CurrentSigninDay show a check, so rewardObjects needs at least seven
            // entries.
            rewardObjects[i].transform.FindChild("check").gameObject.SetActive(i < PlayerProgression.CurrentSigninDay);
        }
    }

    public GameObject[] rewardObjects;

    /// <summary>
    /// Indexed by CurrentSigninDay, 0 to 6, with one reward per streak day.
    /// </summary>
    private SignReward[] SignRewards = new SignReward[] {
        new SignReward(Enums.Reward.Credits, 10000),
        new SignReward(Enums.Reward.Booster, 2),
        new SignReward(Enums.Reward.Credits, 20000),
        new SignReward(Enums.Reward.Gas, 5),
        new SignReward(Enums.Reward.Credits, 40000),
        new SignReward(Enums.Reward.Spring, 1),
        new SignReward(Enums.Reward.PremiumCredits, 20),
    };

    public ParticleSystem star_Particle;

    public void SignButtonClick() {
        SignReward reward = GetSigninRewardItem(PlayerProgression.CurrentSigninDay);
        GetSigninReward(reward, signinClaimSuccess);

    }

    public void signinClaimSuccess() {
        DisableSignButton();
        // Reads the day before it is incremented below, so the item marked is the one just
        // claimed.
        Transform item = rewardObjects[PlayerProgression.CurrentSigninDay].transform;
        item.FindChild("check").gameObject.SetActive(true);
        star_Particle.transform.position = item.transform.position;
        star_Particle.Play();

        PlayerProgression.CurrentSigninDay++;
        PlayerProgression.TotalSigninDay++;

        DateTime time = DateTime.Now.AddDays(1);
        
        // Midnight at the start of tomorrow's local date, so a claim at 23:50 unlocks ten minutes
        // later.
        PlayerProgression.NextSignRefreshTime = new DateTime(time.Year, time.Month, time.Day, 0,0,0);

        DataConnectHandler.Instance.postCommonUserLog(2);
        BellariaUtils.SavePlayerData();
    }

    public void GetSigninReward(SignReward reward, Action claimsuccess) {
        switch (reward.Type) {
            case Enums.Reward.Booster:
                GameInfo.BoostCount += reward.Value;
                claimsuccess();
                break;

            case Enums.Reward.Spring:
                GameInfo.SpringCount += reward.Value;
                claimsuccess();
                break;

            case Enums.Reward.Gas:
                PlayerProgression.Fuel += reward.Value;
                claimsuccess();
                break;

            case Enums.Reward.Credits:
                BellariaUtils.AddCredits(reward.Value);
                
                claimsuccess();
                break;

            // Gem grants complete later: AddGem receives the callback instead of it being called
            // here.
            case Enums.Reward.PremiumCredits:
                GameInfo.CurrentIapHandler.AddGem(reward.Value, 4096, claimsuccess);
                break;
            // Unlisted reward types grant nothing and never run the success callback, so the
            // button stays enabled.
            default:
                break;
        }
    }

    public SignReward GetSigninRewardItem(int day) {
        return SignRewards[day];
    }

    /// <summary>
    /// True once the current time is past NextSignRefreshTime. This is the same test Start uses,
    /// but without its side effects.
    /// </summary>
    public bool CanSignin() {
        DateTime currentTime = DateTime.Now;
        TimeSpan timeSpan = currentTime.Subtract(PlayerProgression.NextSignRefreshTime);
        return timeSpan.TotalSeconds > 0;
    }

    public bool CanShareReward() {
        DateTime currentTime = DateTime.Now;
        TimeSpan timeSpan = currentTime.Subtract(PlayerProgression.NextShareRewardRefreshTime);
        return timeSpan.TotalSeconds > 0;
    }
}

public class SignReward {
    public Enums.Reward Type;
    public int Value;

    public SignReward(Enums.Reward type, int value) {
        Type = type;
        Value = value;
    }
}
