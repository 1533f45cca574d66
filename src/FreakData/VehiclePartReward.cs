/*
 * Reward that adds a VehiclePart to PlayerProgression.VehicleParts and packs the part's code and
 * level into RewardValue.
 */
namespace FreakData
{
    public class VehiclePartReward : Reward
    {
        public VehiclePartReward(VehiclePart Part)
        {
            part = Part;
            // For example, part code 2 and level 3 give 10*2 + 3 = 23.
            RewardValue = 10 * (byte)Part.partCode + (byte)Part.partLevel;
        }

        public VehiclePart part { get; private set; }

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.VehiclePart; }
        }

        public override void GetReward()
        {
            PlayerProgression.VehicleParts.Add(part);
        }

    }
}
