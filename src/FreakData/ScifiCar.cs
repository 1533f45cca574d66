/*
 * Defines a vehicle type whose max-upgrade skill counts flips. If GameInfo reports the magnet is
 * not already enabled, activation subscribes CheckFlipCount to GameEvents.whenFlip. Each flip
 * event checks the shared GameEvents.FlipCount; at 5 or more it turns on the magnet through the
 * scene's Head object and restarts the count at zero. Deactivation unsubscribes and clears the
 * count. Reading CarSettings also zeroes this vehicle's extra magnifications before returning a
 * new settings object.
 */
using System;

namespace FreakData
{
    public class ScifiCar : Vehicle
    {
        #region ISerializable Members

        public ScifiCar()
        {
        }

        #endregion

        public override string PrefabName { get { return "HoverCar"; } }
        public override string LanguageKey { get { return "Vehicle.Third"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.ThirdDescription"; } }

        public override BaseCarSettings CarSettings
        {
            // This getter has a side effect: any extra magnification set earlier on this instance
            // is lost every time the settings are fetched.
            get { initMagnification(); return new ScifiSettings(); }
        }

        public override string Path { get { return "Vehicles/ScifiCar"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarScifiCar"; } }

        public override float MinRpm
        {
            get { return 0.15f; }
        }

        public override float MaxRpm
        {
            get { return 1.0f; }
        }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/hovercar"; }
        }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Third; }
        }

        public override void ActivateMaxUpgradeSkill()
        {
            // When the magnet is already on, no handler is attached, though deactivation still
            // clears FlipCount.
            if (!GameInfo.MagnetEnabled)
            {
                GameEvents.whenFlip += CheckFlipCount;
            }
        }

        private void CheckFlipCount()
        {
            // The >= comparison means a count that has moved past 5, such as 6, still triggers.
            // Resetting to 0 then means the next magnet needs another 5 flips.
            if (GameEvents.FlipCount >= 5)
            {
                // Unity's FindObjectOfType returns null when no Head exists in the scene, and this
                // call would then throw.
                UnityEngine.Object.FindObjectOfType<Head>().EnableMagnetByCar();
                GameEvents.FlipCount = 0;
            }
        }

        public override void DeactivateMaxUpgradeSkill()
        {
            // Clearing FlipCount here means a later activation starts counting from zero.
            GameEvents.whenFlip -= CheckFlipCount;
            GameEvents.FlipCount = 0;
        }

        public override string SkillDescriptionKey { get { return ("Vehicle.ThirdAbility"); } }

    }
}
