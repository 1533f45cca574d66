/*
 * Base for rewards. Subtypes report a RewardType, may pack their value into the public
 * RewardValue, and are applied through GetReward.
 */
namespace FreakData
{
    public abstract class Reward
    {
        public int RewardValue;

        #region ISerializable Members

        public abstract Enums.Reward RewardType { get; }

        public abstract void GetReward();

        protected Reward()
        {
        }

        #endregion
    }
}
