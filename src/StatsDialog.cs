/*
 * Switches a stats dialog between an achievements tab and a stats tab, and rebuilds the
 * achievement list when the dialog opens on the achievements tab. The list is regenerated from
 * AchievementManager.Achievements by cloning a prototype item under a holder. Items that still
 * have unclaimed levels are placed before fully claimed ones.
 */
using UnityEngine;
using SmartLocalization;
using System.Collections.Generic;

public class StatsDialog : MonoBehaviour
{
    #region MonoBehaviour stuff
    public GameObject TabContainer;
    public GameObject AchievementsContainer;
    public GameObject StatsContainer;
    private Enums.StatsTab activeTab;

    public AchievementItem achievementItemPrototype;

    /// <summary>
    /// Chooses the tab from activeTab on every enable; only the achievements tab rebuilds its list
    /// here.
    /// </summary>
    private void OnEnable()
    {
        switch (activeTab)
        {
            case Enums.StatsTab.Achievements:
                AchievementsContainer.SetActive(true);
                StatsContainer.SetActive(false);
                CreateAchievemnts();
                break;

            case Enums.StatsTab.Stats:
                StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Only toggles visibility, so the achievements shown are the ones built at the last enable.
    /// </summary>
    public void SwitchTab(Enums.StatsTab tab)
    {
        switch (tab)
        {
            case Enums.StatsTab.Achievements:
                AchievementsContainer.SetActive(true);
                StatsContainer.SetActive(false);
                break;

            case Enums.StatsTab.Stats:
                StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;

            default:
                break;
        }
    }
    public void CreateAchievemnts()
    {
            Transform achievementHolder = transform.FindChild("Achievements Container/Achievements Holder");
        
            int childCount = achievementHolder.childCount;
            // Child 0 is kept and childCount - 1 children are removed. Each child is detached
            // before Destroy, which only takes effect at frame end, so that GetChild(1) moves on
            // to the next child.
            for (int i = 1; i < childCount; i++)
            {
                Transform child = achievementHolder.GetChild(1);
                child.parent = null;
                Destroy(child.gameObject);
            }

            List<Achievement> reclaimedAchievements = new List<Achievement>();
            foreach (Achievement achievement in AchievementManager.Achievements)
            {
                // Achievements with levels left to claim are added now. The rest are deferred so
                // they appear below.
                if (achievement.LevelsReclaimed < achievement.LevelsCompleted)
                {
                    AchievementItem item = Instantiate(achievementItemPrototype) as AchievementItem;
                    item.Achievement = achievement;
                    item.AchievementType = achievement.AchievementType;

                    item.transform.parent = achievementHolder;
                    item.gameObject.SetActive(true);
                    // childCount - 2 is this item's position after the kept child: the first item
                    // sits at y -0.19, the second at -2.39, 2.2 apart.
                    item.transform.localPosition = new Vector3(0.05f, -0.19f - (2.2f * (achievementHolder.childCount - 2)), -0.1f);
                }
                else
                {
                    reclaimedAchievements.Add(achievement);
                }
            }
            foreach(Achievement achievement in reclaimedAchievements)
            {
                AchievementItem item = Instantiate(achievementItemPrototype) as AchievementItem;
                item.Achievement = achievement;
                item.AchievementType = achievement.AchievementType;

                item.transform.parent = achievementHolder;
                item.gameObject.SetActive(true);
                item.transform.localPosition = new Vector3(0.05f, -0.19f - (2.2f * (achievementHolder.childCount - 2)), -0.1f);
            }

    }
    #endregion

}
