/*
 * Defines one vehicle type's fixed data plus a max-upgrade skill that shifts
 * GameManager.TokenMagnification. Activation raises that value by 0.1 and deactivation lowers it
 * by the same amount. Because the value lives outside this object, the two calls have to be paired
 * for it to return to where it started.
 */
using System;

namespace FreakData
{
    public class GhettoCar : Vehicle
    {
        #region ISerializable Members

        public GhettoCar()
        {
        }

        #endregion

        public override string PrefabName { get { return "LowRider"; } }
        public override string LanguageKey { get { return "Vehicle.Second"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.SecondDescription"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new GhettoSettings(); }
        }

        public override string Path { get { return "Vehicles/LowRider"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarGhetto"; } }

        public override float MinRpm
        {
            get { return 0.27f; }
        }

        public override float MaxRpm
        {
            get { return 0.5f; }
        }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/lowrider"; }
        }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Second; }
        }

        /// <summary>
        /// Adds instead of assigning. For example, 1.0 becomes 1.1 after one activation, but two
        /// activations followed by a single deactivation leave it at about 1.1.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            GameManager.TokenMagnification += 0.1f;
        }

        /// <summary>
        /// Subtracts the same 0.1, undoing exactly one activation.
        /// </summary>
        public override void DeactivateMaxUpgradeSkill()
        {
            GameManager.TokenMagnification -= 0.1f;
        }

        public override string SkillDescriptionKey { get { return "Vehicle.SecondAbility"; } }
    }
}
