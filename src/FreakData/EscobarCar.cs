/*
 * Defines a vehicle type whose max-upgrade skill reacts to token pickups during play. Activation
 * returns early unless this very instance is GameInfo.CurrentVehicle. Otherwise it subscribes
 * CheckBooster to GameEvents.whenGetToken and resets BoosterTimes. Each token event can then
 * switch on the car's farting state and update the face and boost button, and deactivation removes
 * the handler.
 */
using System;

namespace FreakData
{
    public class EscobarCar : Vehicle
    {
        #region ISerializable Members

        public EscobarCar()
        {
        }

        #endregion

        public override string PrefabName { get { return "Escobar"; } }
        public override string LanguageKey { get { return "Vehicle.Fifth"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.FifthDescription"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new EscobarSettings(); }
        }

        public override string Path { get { return "Vehicles/Escobar"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarEscobar"; } }
        public override float MinRpm { get { return 0.2f; } }
        public override float MaxRpm { get { return 0.9f; } }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/sugar_engine"; }
        }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Fifth; }
        }

        /// <summary>
        /// Number of boosts already granted since the last activation. Activation resets it to 0.
        /// </summary>
        private int BoosterTimes;

        public override void ActivateMaxUpgradeSkill()
        {
            // This is a reference comparison, so another instance of the same vehicle type does
            // not pass.
            if (GameInfo.CurrentVehicle != this)
            {
                return;
            }
            // C# events keep duplicates, so activating twice without deactivating subscribes the
            // handler twice, and one deactivation removes only one of them.
            GameEvents.whenGetToken += CheckBooster;
            BoosterTimes = 0;
        }

        public void CheckBooster()
        {
            // Grants a boost only when TokenCount / 10000 exceeds the boosts already granted.
            // Incrementing BoosterTimes raises that threshold by one before the next event.
            if (GameEvents.instance.TokenCount / 10000 > BoosterTimes)
            {
                BoosterTimes++;
                Car.instance.IsFarting = true;
                
                IngameCharacterController.instance.FartFace();
                UIManagerGame.instance.HideFartButton(GameInfo.BoostCount);
            }
        }

        public override string SkillDescriptionKey { get { return "Vehicle.FifthAbility"; } }

        public override void DeactivateMaxUpgradeSkill()
        {
            GameEvents.whenGetToken -= CheckBooster;
        }
    }
}
