/*
 * Defines one vehicle type's fixed data: prefab and resource paths, localization keys, engine
 * sound, RPM range and a new F1Settings per read. Its max-upgrade skill is a single flag:
 * activation sets GameEvents.instance.F1MaxUpgrade and deactivation clears it. Both calls act on
 * whichever GameEvents instance is current when they run.
 */
using System;

namespace FreakData
{
    public class F1 : Vehicle
    {
        #region ISerializable Members

        public F1()
        {
        }

        #endregion

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Eighth; }
        }

        public override string PrefabName { get { return "F1"; } }

        public override string Path { get { return "Vehicles/F1Car"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarF1"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new F1Settings(); }
        }

        public override string LanguageKey { get { return "Vehicle.Eighth"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.EighthDescription"; } }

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
            get { return "Sounds/Engine Sounds/hovercar"; }
        }

        public override string SkillDescriptionKey { get { return "Vehicle.EighthAbility"; } }

        /// <summary>
        /// Plain assignment, so repeated activation leaves the same state, and a single
        /// deactivation turns the flag fully off.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.F1MaxUpgrade = true;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.instance.F1MaxUpgrade = false;
        }
    }
}
