/*
 * Base for vehicle types. Subclasses supply identity, resource paths, localization keys, RPM range
 * and settings. This class holds per-instance progress (Bought, the four upgrade counters, level
 * and graphic level) plus four extra magnifications that max-upgrade skills adjust. MaxUpgrade and
 * SkillEnable are derived from that progress, and the skill hooks are empty here for subclasses to
 * override. The two Equal overloads compare the progress fields one by one, either against a
 * SerializableVehicle or another Vehicle.
 */
using UnityEngine;

namespace FreakData
{
    public abstract class Vehicle
    {
        public abstract Enums.Vehicle Type { get; }
        public abstract string PrefabName { get; }
        public abstract string Path { get; }
        public abstract string MenuPath { get; }
        public abstract BaseCarSettings CarSettings { get; }
        public abstract string LanguageKey { get; }
        public abstract string DescriptionLanguageKey { get; }
        public abstract float MinRpm { get; }
        public abstract float MaxRpm { get; }
        public abstract string EngineSoundPath { get; }

        /// <summary>
        /// Max-upgrade skills add to these and initMagnification zeroes them. As plain float
        /// fields, they start at 0.
        /// </summary>
        public float SpeedExtraMagnification, SpinExtraMagnification, SuspensionExtraMagnification, TireExtraMagnification;
        private bool bought=false;

        /// <summary>
        /// Bought = true goes through the virtual property, so an override such as DiggerCar's
        /// receives it. A subclass constructor runs afterwards and can replace the Level_D set
        /// here.
        /// </summary>
        public Vehicle()
        {
            Bought = true;
            TopSpeedUpgrades = 0;
            TireUpgrades = 0;
            SuspensionUpgrades = 0;
            SpinUpgrades = 0;
            Level = Enums.VehicleLevel.Level_D;
            GraphicLevel = 0;
        }

        /// <summary>
        /// <value>Bought = true; Not Bought = false;</value>
        /// </summary>
        public virtual bool Bought
        {
            get { return bought; }
            set { bought = value; }
        }

        public int GraphicLevel { get; set; }
        public Enums.VehicleLevel Level { get; set; }

        public int TopSpeedUpgrades { get; set; }
        public int TireUpgrades { get; set; }
        public int SuspensionUpgrades { get; set; }
        public int SpinUpgrades { get; set; }

        /// <summary>
        /// The result depends on the lowest of the four counters.
        /// </summary>
        public bool MaxUpgrade
        {
            get
            {
                // True only when the lowest counter is exactly 7. For example, counters 7, 7, 7
                // and 5 give a minimum of 5, so the result is false.
                int min=Mathf.Min(TopSpeedUpgrades, TireUpgrades, SuspensionUpgrades, SpinUpgrades);
                return min == 7;
            }
        }
        /// <summary>
        /// Compares enum values numerically, so the result depends on the declared order of
        /// Enums.VehicleLevel.
        /// </summary>
        public bool SkillEnable { get { return Level >= Enums.VehicleLevel.Level_B; } }
        public virtual string Name { get { return Translatable.GetTranslation(LanguageKey); } }
        public virtual string Description { get { return Translatable.GetTranslation(DescriptionLanguageKey); } }

        /// <summary>
        /// Computed from the live Car.instance body on every read. For example, gravityScale 1,
        /// mass 2 and velocity.y -3 give 1*2*9 + 3*5 = 33, so downward speed increases the result.
        /// </summary>
        public virtual float BounceForce { get { return Car.instance.rigidbody2D.gravityScale * Car.instance.rigidbody2D.mass * 9 + -Car.instance.rigidbody2D.velocity.y * 5; ; } }
        
        /// <param name="upgradeLevel">Which Upgrade(1-7)</param>
        /// <returns>Upgrade Price for Objects</returns>
        public virtual System.Collections.Generic.KeyValuePair<Enums.CreditType, float> GetPriceForLevel(int upgradeLevel)
        {
            // Passes this vehicle's Level along with upgradeLevel, so the price lookup depends on
            // both.
            return BellariaUtils.UpgradePrice(upgradeLevel, Level);
        }

        public virtual void ActivateMaxUpgradeSkill()
        {
        }

        public virtual void DeactivateMaxUpgradeSkill()
        { 
        }
        public virtual string SkillDescriptionKey { get { return string.Empty; } }

        /// <summary>
        /// Subclasses call this to undo their skills, and ScifiCar also calls it whenever its
        /// settings are read.
        /// </summary>
        public virtual void initMagnification()
        {
            SpeedExtraMagnification = 0.0f;
            SpinExtraMagnification = 0.0f;
            SuspensionExtraMagnification = 0.0f;
            TireExtraMagnification = 0.0f;
        }
      
        /// <summary>
        /// Equal class is written to compare with SerializableVehicle.
        /// </summary>
        /// <param name="other">SerializableVehicle</param>
        /// <returns></returns>
        public bool Equal(SerializableVehicle other)
        {
            // Returns false at the first difference. Bought and the magnifications are not
            // compared.
            if (Type != other.Type) return false;
            if (TopSpeedUpgrades != other.TopSpeedUpgrades) return false;
            if (SpinUpgrades != other.SpinUpgrades) return false;
            if (TireUpgrades != other.TireUpgrades) return false;
            if (SuspensionUpgrades != other.SuspensionUpgrades) return false;
            if (GraphicLevel != other.GraphicLevel) return false;
            // Level is cast to byte to compare against the numeric Level that SerializableVehicle
            // holds.
            if ((byte)Level != other.Level)return false;
            return true;
        }

        /// <summary>
        /// Equal class is written to compare two Vehicle objects.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equal(Vehicle other)
        {
            // Checks the same fields as the SerializableVehicle overload, but compares Level as
            // enums directly.
            if (Type != other.Type) return false;
            if (TopSpeedUpgrades != other.TopSpeedUpgrades) return false;
            if (SpinUpgrades != other.SpinUpgrades) return false;
            if (TireUpgrades != other.TireUpgrades) return false;
            if (SuspensionUpgrades != other.SuspensionUpgrades) return false;
            if (GraphicLevel != other.GraphicLevel) return false;
            if (Level != other.Level) return false;
            return true;
        }
    }
}
