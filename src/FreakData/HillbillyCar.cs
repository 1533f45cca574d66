/*
 * Defines one vehicle type's fixed data. Its constructor sets Bought to true again after the base
 * constructor has already done so. Its max-upgrade skill adds 0.05 to each of the four extra
 * magnifications inherited from Vehicle, and deactivation resets all four to zero.
 */
using System;

namespace FreakData
{
    public class HillbillyCar : Vehicle
    {
        #region ISerializable Members

        public HillbillyCar()
        {
            Bought = true;
        }

        #endregion

        public override string PrefabName { get { return "Hillbilly"; } }
        public override string LanguageKey { get { return "Vehicle.First"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.FirstDescription"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new HillbillySettings(); }
        }

        public override string Path { get { return "Vehicles/Hillbilly"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarHillbilly"; } }

        public override float MinRpm
        {
            get { return 0.15f; }
        }

        public override float MaxRpm
        {
            get { return 0.35f; }
        }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/hillbilly"; }
        }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.First; }
        }

        /// <summary>
        /// Increments accumulate: two activations give 0.1 on each magnification, while a single
        /// deactivation clears them all.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            SpeedExtraMagnification += 0.05f;
            SpinExtraMagnification += 0.05f;
            SuspensionExtraMagnification += 0.05f;
            TireExtraMagnification += 0.05f;
        }

        /// <summary>
        /// initMagnification zeroes the values rather than subtracting 0.05, so it also discards
        /// magnification added by any other code.
        /// </summary>
        public override void DeactivateMaxUpgradeSkill()
        {
            initMagnification();
        }

        public override string SkillDescriptionKey { get { return "Vehicle.FirstAbility"; } }
    }
}
