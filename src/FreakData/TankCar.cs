/*
 * Supplies the fixed data of the Enums.Vehicle.Fourth vehicle: resource paths, language keys, an
 * RPM range and an engine sound, with its handling ranges coming from TankSettings.
 */
using System;

namespace FreakData
{
    /// <summary>
    /// The six-wheel-drive car, fourth in the vehicle list.
    /// </summary>
    public class TankCar : Vehicle
    {
        #region ISerializable Members

        public TankCar()
        {
        }

        #endregion

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Fourth; }
        }

        public override string PrefabName { get { return "Tank"; } }
        public override string Path { get { return "Vehicles/Tank"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarTank"; } }

        public override BaseCarSettings CarSettings
        {
            // Each read builds a new TankSettings, so changes made to one returned instance do not
            // reach later reads.
            get { return new TankSettings(); }
        }

        public override string LanguageKey { get { return "Vehicle.Fourth"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.FourthDescription"; } }

        public override float MinRpm
        {
            // Car lerps CarInfo.RPM between these two values: coasting at half the top speed gives
            // 0.2 + 0.3 × 0.5 = 0.35.
            get { return 0.2f; }
        }

        public override float MaxRpm
        {
            get { return 0.5f; }
        }

        public override string EngineSoundPath
        {
            // The sound named after episode four, whose car this is; DiggerCar uses it too.
            get { return "Sounds/Engine Sounds/communism"; }
        }
    }
}
