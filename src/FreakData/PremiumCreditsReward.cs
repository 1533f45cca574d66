/*
 * Reward tagged as PremiumCredits whose amount is stored in the shared RewardValue field.
 */
namespace FreakData
{
    public class PremiumCreditsReward : Reward
    {
        #region ISerializable Members

        public PremiumCreditsReward(int amount)
        {
            Amount = amount;
        }

        #endregion

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.PremiumCredits; }
        }

        /// <summary>
        /// Amount is a view onto RewardValue, not a separate field, so setting either one changes
        /// both.
        /// </summary>
        public int Amount
        {
            get { return RewardValue; }
            set { RewardValue = value; }
        }

        public override void GetReward()
        {
        }

    }
}
