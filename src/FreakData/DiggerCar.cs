/*
 * Defines one vehicle type's fixed data: paths, localization keys, engine sound, RPM range and a
 * new settings object on every read. Its max-upgrade skill raises all four extra magnifications
 * inherited from Vehicle by 0.25, and deactivation zeroes them through initMagnification. Bought
 * is overridden with the class's own auto-property, so the base class's backing field is not used
 * for this type.
 */
using System;

namespace FreakData
{
    public class DiggerCar : Vehicle
    {
        #region ISerializable Members

        public DiggerCar()
        {
        }

        #endregion

        public override string PrefabName { get { return "Digger"; } }
        public override string Path { get { return "Vehicles/Digger"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarDigger"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new DiggerSettings(); }
        }
        public override string LanguageKey
        {
            get { return "Vehicle.Ninth"; }
        }

        public override string DescriptionLanguageKey { get { return "Vehicle.NinthDescription"; } }

        public override Enums.Vehicle Type
        {
            get { return Enums.Vehicle.Ninth; }
        }

        public override float MinRpm
        {
            get { return 0.2f; }
        }

        public override float MaxRpm
        {
            get { return 0.9f; }
        }

        public override string EngineSoundPath
        {
            get { return "Sounds/Engine Sounds/communism"; }
        }

        public override string SkillDescriptionKey { get { return "Vehicle.NinthAbility"; } }

        /// <summary>
        /// Adds rather than assigns, so two activations with no deactivation between them leave 0.5
        /// on each magnification.
        /// </summary>
        public override void ActivateMaxUpgradeSkill()
        {
            SpeedExtraMagnification += 0.25f;
            SpinExtraMagnification += 0.25f;
            SuspensionExtraMagnification += 0.25f;
            TireExtraMagnification += 0.25f;
        }

        /// <summary>
        /// Resets all four to zero instead of subtracting 0.25. This also clears any magnification
        /// that other code added.
        /// </summary>
        public override void DeactivateMaxUpgradeSkill()
        {
            initMagnification();
        }

        /// <summary>
        /// The base constructor's Bought = true dispatches to this override, so a new DiggerCar
        /// still starts bought, but the value is kept here instead of in the base field.
        /// </summary>
        public override bool Bought { get; set; }
    }
}
