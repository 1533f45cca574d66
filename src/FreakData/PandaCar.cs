/*
 * Defines one vehicle type's fixed data: prefab and resource paths, localization keys, engine
 * sound, RPM range and a new PandaCarSettings on every read. Its max-upgrade skill is one flag on
 * GameEvents.instance, PandaCarTakeHit. Activation sets the flag and deactivation clears it, so
 * this class itself holds no skill state.
 */
using System;


namespace FreakData
{
    public class PandaCar : Vehicle
    {
        #region ISerializable Members

        public PandaCar()
        {
        }

        #endregion

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Seventh; }
        }

        public override string PrefabName { get { return "PandaCar"; } }
        public override string Path { get { return "Vehicles/PandaCar"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarPandaCar"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new PandaCarSettings(); }
        }

        public override string LanguageKey { get { return "Vehicle.Seventh"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.SeventhDescription"; } }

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
            get { return "Sounds/Engine Sounds/hillbilly"; }
        }

        public override string SkillDescriptionKey { get { return ("Vehicle.SeventhAbility"); } }

        /// <summary>
        /// Plain assignment, so repeated activation changes nothing further, and one deactivation
        /// always clears the flag.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameEvents.instance.PandaCarTakeHit = true;
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.instance.PandaCarTakeHit = false;
        }
    }
}
