/*
 * Describes one game episode. The constructor builds its checkpoint list from Constants, marks the
 * episode available, and fills EpisodeRewards with credits, 50 premium credits and a Level_D
 * TopSpeed vehicle part. The other members return Constants values and resource paths for music,
 * ambience, tyre and brake sounds, art, materials, objects and map placement, plus a fixed terrain
 * settings array. Availability and boss state go through the base class's _available and
 * _bossBeaten fields, and endless mode opens only once the boss is beaten.
 */
using System.Collections.Generic;

namespace FreakData
{
    public class Hillbilly : Episode
    {
        #region ISerializable Members

        public Hillbilly()
        {
            // The checkpoint list is built once and held in _checkpoints, so every Checkpoints
            // read returns this same list, and changes made to it persist until the setter
            // replaces it.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Hillbilly, Constants.HILLBILLY_CHECKPOINT_COUNT);
            _available = true;
            // Rewards are added in order: credits, premium credits, vehicle part.
            EpisodeRewards = new List<Reward>();
            EpisodeRewards.Add(new CreditsReward(Constants.HILLBILLY_CREDITS_REWARD));
            EpisodeRewards.Add(new PremiumCreditsReward(50));
            EpisodeRewards.Add(new VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_D, Enums.VehiclePart.TopSpeed)));
        }

        public override string MusicPath { get { return "Sounds/GameplayMusic/Hillbilly"; } }

        public override string BossMusicPath { get { return "Sounds/GameplayMusic/Hillbilly_boss"; } }

        #endregion

        public override Enums.Episode Code
        {
            get { return Enums.Episode.Hillbilly; }
        }

        public override bool Available
        {
            get { return _available; }
            set { _available = value; }
        }

        public override bool BossBeaten
        {
            get { return _bossBeaten; }
            set { _bossBeaten = value; }
        }

        /// <summary>
        /// There is no separate flag: endless availability reads _bossBeaten directly and has no
        /// setter of its own.
        /// </summary>
        public override bool EndlessAvailable
        {
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements { get { return Constants.HILLBILLY_BOSS_STAR_REQUIREMENTS; } }

        /// <summary>
        /// The setter replaces the whole list that the constructor built.
        /// </summary>
        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.HILLBILLY_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.HILLBILLY_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.HILLBILLY_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Hillbilly/Levels"; }
        }


        public override string AmbientPath
        {
            get { return "Sounds/Ambience/hillbilly_audience_excitement"; }
        }

        public override string TireEffectPath
        {
            get { return "Sounds/FX/suti_gravel"; }
        }

        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_gravel"; }
        }

        public override string ArtPath { get { return "Episodes/Hillbilly/Art"; } }


        public override string MaterialPath { get { return "Episodes/Hillbilly/Materials"; } }

        public override string ObjectPath { get { return "Episodes/Hillbilly/Objects"; } }

        public override string MapChildPath { get { return "Map Holder/Episode 1"; } }

        /// <summary>
        /// The array is returned by reference, so a caller that writes into it changes the values
        /// for every later read on this instance.
        /// </summary>
        private float[] terrainSettings = new float[4] { 8, 12, 5, 8 };
        public override float[] TerrainSettings
        {
            get {
                return terrainSettings; }
        }
    }
}
