/*
 * Increments progress counters on the player's stats and refreshes achievements afterwards. Start
 * caches PlayerProgression.Stats. Each Add method bumps one field, writes the cached object back
 * to PlayerProgression.Stats and, when a MenuEvents instance exists, updates achievements and the
 * main menu tips.
 */
using UnityEngine;

public class StatsCounter_Menu : MonoBehaviour
{
	private static StatsCounter_Menu _instance;
	
	/// <summary>
	/// Found with FindObjectOfType on first use and cached; the search runs again on each access
	/// while the result is null.
	/// </summary>
	public static StatsCounter_Menu instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<StatsCounter_Menu>();
			}
			return _instance;
		}
	}
	
	private Stats stats;
    void Start()
    {
        stats = PlayerProgression.Stats;
        RefreshMainmenuNeedShrinking();
    }

    public void AddMaxUpgrade()
    {
        stats.MaxUpgrade++;
        SaveAndRefreshShrinking();
    }

    public void AddCharacterCount()
    {
        stats.CharacterCount++;
        SaveAndRefreshShrinking();
    }

    public void AddChargeCount()
    {
        stats.ChargeCount++;
        SaveAndRefreshShrinking();
    }

    public void AddFreakStuffCount()
    {
        stats.FreakStuffCount++;
        SaveAndRefreshShrinking();
    }

    public void AddMaxLevelCount()
    {
        stats.MaxLevelCount++;
        SaveAndRefreshShrinking();
    }

    public void AddComposeCount()
    {
        stats.ComposeCount++;
        SaveAndRefreshShrinking();
    }

    public void AddSPartCount()
    {
        stats.SPartCount++;
        SaveAndRefreshShrinking();
    }

	/// <summary>
	/// Any value is added, including zero or a negative number, and the refresh runs either way.
	/// </summary>
	public void AddChargeValue(int value) {
		stats.ChargeValue+=value;
		SaveAndRefreshShrinking();
	}

    private void SaveAndRefreshShrinking()
    {
        PlayerProgression.Stats = stats;
        RefreshMainmenuNeedShrinking();
    }

    public void RefreshMainmenuNeedShrinking()
    {
        // When no MenuEvents instance exists, the stats are still written back but achievements
        // and tips are not updated.
        if (MenuEvents.instance != null)
        {
            MenuEvents.UpdateAchievements(PlayerProgression.Stats);
            UIManagerMenu.instance.checkMainMenuTips();
        }
    }

}
