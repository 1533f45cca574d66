/*
 * Reward that unlocks a character. The character index lives in the shared RewardValue field, and
 * claiming the reward marks that entry of PlayerProgression.Characters as bought.
 */
using System;

namespace FreakData
{
    public class CharacterReward : Reward
    {
        #region ISerializable Members

        public CharacterReward(int index)
        {
            Index = index;
        }

        #endregion

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.Character; }
        }

        public int Index
        {
            get { return RewardValue; }
            set { RewardValue = value; }
        }

        /// <summary>
        /// Indexes the collection directly, so an out-of-range Index throws here. Claiming twice
        /// just sets Bought to true again.
        /// </summary>
        public override void GetReward()
        {
            PlayerProgression.Characters[Index].Bought = true;
        }

    }
}
