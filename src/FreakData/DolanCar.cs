/*
 * Defines one vehicle type's fixed data: paths, localization keys, engine sound, RPM range and a
 * fresh settings object per read. Its Type is Enums.Vehicle.tutriol. It keeps the base class's
 * empty max-upgrade hooks and empty skill description key.
 */
using System;
using UnityEngine;

namespace FreakData
{
    public class DolanCar : Vehicle
    {
        #region ISerializable Members

        /// <summary>
        /// Runs after the base constructor has set Level_D, so Level_A is the value a new instance
        /// actually holds.
        /// </summary>
        public DolanCar()
        {
            Level = Enums.VehicleLevel.Level_A;
        }

        #endregion

        public override string PrefabName { get { return "Dolan"; } }
        public override string LanguageKey { get { return "Vehicle.Sixth"; } }
        public override string DescriptionLanguageKey { get { return "Vehicle.SixthDescription"; } }

        public override BaseCarSettings CarSettings
        {
            get { return new DolanSettings(); }
        }

        public override string Path { get { return "Vehicles/Dolan"; } }
        public override string MenuPath { get { return "Vehicles/Menu/MenuCarDolan"; } }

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
            get { return Enums.Vehicle.tutriol; }
        }
    }
}
