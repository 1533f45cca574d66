/*
 * Drives one achievement-event panel from the shared list in AchievementManager.events. Each time
 * the panel is enabled, Refresh finds the baseEvent whose eventType matches and redraws from it.
 * baseEvent.checkUp turns a progress amount and a reclaimed count into the completed, IsDone and
 * canClaim fields that Refresh reads. Refresh then does one of three things: it hides the rewards
 * for a finished event, it shows a claim label with the collider enabled, or it shows "progress /
 * next requirement" with the collider disabled. setUpReward lays out up to four reward icons,
 * putting each visible icon in the next free slot.
 */
using UnityEngine;

public class EventItem : MonoBehaviour
{
    public Enums.Event eventType;
    public baseEvent eventData;
    SpriteRenderer requirementText;
    BoxCollider2D m_collider;
    void Awake()
    {
        m_collider = GetComponent<BoxCollider2D>();
        requirementText = transform.FindChild("text_requirement").GetComponent<SpriteRenderer>();
    }
    void OnEnable()
    {
        Refresh();
    }
    public void Refresh(){
        // The event is looked up again on every call, so the panel shows whatever object
        // AchievementManager.events holds now rather than one cached earlier.
        eventData = AchievementManager.events.Find(x=> x.eventType == eventType);
        // The reclaimed count is used as the index of the tier being shown, in both rewards and
        // requirements.
        int progress = eventData.reclaimed;
        if (eventData.IsDone)
        {
            transform.FindChild("Rewards").gameObject.SetActive(false);
            m_collider.enabled = false;
        }
        else
        {
            // The reward for the next unclaimed tier is shown. With reclaimed 1, the second entry
            // of rewards is laid out.
            setUpReward(eventData.rewards[progress]);
            if (eventData.canClaim)
            {
                string result = Translatable.GetTranslation("Achievement.Reclaim");
                transform.FindChild("text_buy").GetComponent<TextMesh>().text = result;
                transform.FindChild("text_buy_back").GetComponent<TextMesh>().text = result;
                m_collider.enabled = true;
            }
            else
            {
                // For example, requirements {5, 10, 20}, reclaimed 1 and progress 7 give the label
                // "7  /  10".
                string text = eventData.progress.ToString()+"  /  "+eventData.requirements[progress];
                transform.FindChild("text_buy").GetComponent<TextMesh>().text = text;
                transform.FindChild("text_buy_back").GetComponent<TextMesh>().text = text;
                m_collider.enabled = false;
            }
        }
        // Once every tier is reclaimed, progress equals requirements.Length and would index past
        // the end. It is clamped to the last tier, so 3 tiers with 3 reclaimed use index 2.
        if(progress >= eventData.requirements.Length)
            progress = eventData.requirements.Length-1;
        requirementText.sprite = event_Panel.instance.tryGetSprite(eventData.requirements[progress]);
    }
    private void setUpReward(baseEvent.EventReward reward)
    {
        int index = 0;
        // index counts the icons already shown, so the call order sets slot priority: premium
        // credits, then credits, boosts and helmet. A zero amount is hidden and takes no slot.
        setUpAmount(reward.premiumCredits ,"Rewards/premiumCredit",ref index);
        setUpAmount(reward.credits, "Rewards/credit", ref index);
        setUpAmount(reward.boosts, "Rewards/boost", ref index);
        setUpAmount(reward.helmet, "Rewards/helmet", ref index);
        
    }
    private void setUpAmount(int amount, string Path, ref int i)
    {
        GameObject icon = transform.FindChild(Path).gameObject;
        if (amount > 0)
        {
            icon.SetActive(true);
            icon.GetComponentInChildren<TextMesh>().text = amount.ToString();
            // Slots 0 and 1 form an upper pair, right then left. Slots 2 and 3 sit lower and
            // farther out, left then right. With four calls, i never passes 3.
            switch (i)
            {
                case 0:
                    icon.transform.localPosition = new Vector3(0.75f, 0.5f, 0);
                    break;
                case 1:
                     icon.transform.localPosition = new Vector3(-0.75f, 0.5f, 0);
                    break;
                case 2:
                    icon.transform.localPosition = new Vector3(-2.5f, 0, 0);
                    break;
                case 3:
                    icon.transform.localPosition = new Vector3(2.5f , 0 , 0);
                    break;
            }
            i++;
        }
        else
        {
            icon.SetActive(false);
        }
    }
}
public class baseEvent
{
    public int completed;
    public int reclaimed;
    public int progress;
    public bool IsDone;
    public bool canClaim;
    public Enums.Event eventType { get; private set; }
    public int[] requirements { get; private set; }
    public EventReward[] rewards { get; private set; }
    public baseEvent(Enums.Event EventType, int[] Requirements, EventReward[] Rewards)
    {
        eventType = EventType;
        requirements = Requirements;
        rewards = Rewards;
    }

    /// <summary>
    /// Counts every threshold that amount reaches and stores the inputs. It returns the number of
    /// tiers that can be claimed now, or 0. For example, requirements {5, 10, 20}, amount 12 and
    /// Reclaimed 1 give completed 2, canClaim true, IsDone false, and a return of 1.
    /// </summary>
    public int checkUp(int amount, int Reclaimed)
    {
        completed = 0;
        foreach (int i in requirements)
        {
            if (amount >= i)
                completed += 1;
        }
        progress = amount;
        reclaimed = Reclaimed;
        IsDone = Reclaimed >= requirements.Length;
        canClaim = completed > Reclaimed;

        return canClaim ? completed - Reclaimed : 0;
    }


    /// <summary>
    /// The amounts for one tier. setUpAmount shows an icon only when its amount is above zero.
    /// </summary>
    public class EventReward
    {
        public int premiumCredits;
        public int credits;
        public int boosts;
        public int helmet;
        public EventReward(int Premium, int Credit, int Boost, int Helmet)
        {
            premiumCredits = Premium;
            credits = Credit;
            boosts = Boost;
            helmet = Helmet;
        }
    }
}
