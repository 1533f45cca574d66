/*
 * Reward worth a number of credits, kept in RewardValue through Amount and added to
 * PlayerProgression.Credits when claimed.
 */
namespace FreakData
{
    public class CreditsReward : Reward
    {
        #region ISerializable Members

        public CreditsReward(int amount)
        {
            Amount = amount;
        }

        #endregion

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.Credits; }
        }

        public int Amount
        {
            get { return RewardValue; }
            set { RewardValue = value; }
        }

        /// <summary>
        /// Adds rather than assigns, so each call grants the amount again, and a negative Amount
        /// lowers the balance.
        /// </summary>
        public override void GetReward()
        {
            PlayerProgression.Credits += Amount;
        }

    }
}
