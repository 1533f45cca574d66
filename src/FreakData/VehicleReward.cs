/*
 * Reward that creates a vehicle of a given type and level through BellariaUtils and puts it at the
 * front of PlayerProgression.Vehicles.
 */
namespace FreakData
{
    public class VehicleReward : Reward
    {
        public VehicleReward(Enums.VehicleLevel Level, Enums.Vehicle Code)
        {
            level = Level;
            code = Code;
            // Packs both codes the same way VehiclePartReward does: code 4 and level 1 give 41.
            RewardValue = 10 * (byte)Code + (byte)Level;
        }

        private Enums.VehicleLevel level { get; set; }

        private Enums.Vehicle code { get; set; }

        public override Enums.Reward RewardType
        {
            get { return Enums.Reward.Vehicle; }
        }

        public override void GetReward()
        {
            // Each claim builds a new vehicle object, so claiming twice inserts two entries.
            var vehicle = BellariaUtils.CreateVehicle(code, level);
            PlayerProgression.Vehicles.Insert(0, vehicle);
        }

    }
}
