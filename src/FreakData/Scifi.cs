/*
 * Describes one game episode. The constructor builds its checkpoint list from Constants and fills
 * EpisodeRewards with credits, premium credits and a Level_D Tire vehicle part. Unlike Hillbilly,
 * the constructor does not set _available, so the starting availability is whatever the base
 * Episode gives until the setter runs. The other members return Constants values and resource
 * paths for music, ambience, sounds, art, materials, objects and map placement, plus a fixed
 * terrain array. Endless mode opens once the boss is beaten.
 */
using System.Collections.Generic;

namespace FreakData
{
    public class Scifi : Episode
    {
        #region ISerializable Members

        public Scifi()
        {
            // The list is built once and held in _checkpoints, so every Checkpoints read returns
            // this same list until the setter replaces it.
            _checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Scifi, Constants.SCIFI_CHECKPOINT_COUNT);
            EpisodeRewards = new List<Reward>();
            // The reward amounts use the same Constants that the CreditsReward and
            // PremiumCreditsReward properties return, so the list and the properties report
            // matching values.
            EpisodeRewards.Add(new CreditsReward(Constants.SCIFI_CREDITS_REWARD));
            EpisodeRewards.Add(new PremiumCreditsReward(Constants.SCIFI_PREMIUM_CREDITS_REWARD));
            // VehiclePartReward packs this part into RewardValue as 10 times the part code plus
            // the level code.
            EpisodeRewards.Add(new VehiclePartReward(new VehiclePart(Enums.VehicleLevel.Level_D, Enums.VehiclePart.Tire)));
        }

        public override string MusicPath { get { return "Sounds/GameplayMusic/scifi2_demo"; } }

        public override string BossMusicPath { get { return "Sounds/GameplayMusic/scifi_boss"; } }

        #endregion

        public override Enums.Episode Code
        {
            get { return Enums.Episode.Scifi; }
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
        /// There is no separate flag: endless availability reads _bossBeaten directly.
        /// </summary>
        public override bool EndlessAvailable
        {
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements { get { return Constants.SCIFI_BOSS_STAR_REQUIREMENTS; } }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.SCIFI_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.SCIFI_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.SCIFI_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Scifi/Levels"; }
        }


        public override string AmbientPath
        {
            get { return "Sounds/Ambience/scifi_air"; }
        }

        public override string TireEffectPath
        {
            get { return "Sounds/FX/tyres_screeching"; }
        }

        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_asfaltti"; }
        }

        public override string ArtPath { get { return "Episodes/Scifi/Art"; } }


        public override string MaterialPath { get { return "Episodes/Scifi/Materials"; } }

        public override string ObjectPath { get { return "Episodes/Scifi/Objects"; } }

        public override string MapChildPath { get { return "Map Holder/Episode 3"; } }

        /// <summary>
        /// The array is returned by reference, so a caller writing into it changes the values for
        /// every later read on this instance.
        /// </summary>
        private float[] terrainSettings = new float[4]{ 8, 8, 4, 10 };
        public override float[] TerrainSettings
        {
            get { return terrainSettings; }
        }
    }
}
