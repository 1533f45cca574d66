/*
 * Defines one vehicle type's fixed data: prefab and resource paths, localization keys, engine
 * sound, RPM range and car settings. Its max-upgrade skill only notifies GameEvents.instance
 * through BatmanCarMaxUpgrade and keeps no state in this class. Deactivation changes nothing.
 */
using System;

namespace FreakData
{
    public class BatManCar : Vehicle
    {
        #region ISerializable Members

        public BatManCar()
        {
        }

        #endregion

        public override string PrefabName { get { return "BatManCar"; } }
        public override string LanguageKey { get { return "Vehicle.Sixth"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.SixthDescription"; } }

        public override BaseCarSettings CarSettings
        {
            // A new BatManCarSettings is created on each read, so two reads never return the same
            // object.
            get { return new BatManCarSettings(); }
        }

        public override string Path { get { return "Vehicles/BatmanCar"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarBatmanCar"; } }

        public override float MinRpm
        {
            get { return 0.2f; }
        }

        public override float MaxRpm
        {
            get { return 0.5f; }
        }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/313"; }
        }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Sixth; }
        }

        public override string SkillDescriptionKey { get { return "Vehicle.SixthAbility"; } }

        /// <summary>
        /// Each call notifies GameEvents again. Nothing here guards against repeated activation.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.BatmanCarMaxUpgrade();
        }

        public override void DeactivateMaxUpgradeSkill()
        {
        }
    }
}
