/*
 * Holds per-episode settings and progress. The abstract Episode stores availability, boss state,
 * the checkpoint list, the gem-claim flag and the endless score. Each subclass supplies fixed
 * rewards, fuel cost, resource folders, audio paths, a map child name and four terrain numbers.
 * Every subclass shown builds its checkpoints in its constructor through
 * BellariaUtils.CreateBaseCheckpoints, using its own episode code and checkpoint count. Each maps
 * Available, BossBeaten and Checkpoints onto the shared protected fields, and opens endless mode
 * exactly when its boss is beaten.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FreakData
{
    public abstract class Episode
    {
        /// <summary>
        /// These are the backing fields for the subclass Available and BossBeaten overrides. Both
        /// start false, so a newly built episode is locked and its boss unbeaten until a caller
        /// sets them.
        /// </summary>
        protected bool _available = false;
        protected bool _bossBeaten = false;
        public bool ClaimedGemReward { get; set; }

        /// <summary>
        /// Filled by each subclass constructor and exposed through the Checkpoints property, whose
        /// setter can replace the whole list.
        /// </summary>
        protected List<CheckpointData> _checkpoints;
        /// <summary>
        /// Stays null unless a subclass sets it; NorvaVel doesn't.
        /// </summary>
        public List<Reward> EpisodeRewards;
		public float EndlessScore {get;set;}

        public abstract bool Available { get; set; }
        public abstract bool BossBeaten { get; set; }
        public abstract bool EndlessAvailable { get; }
        public abstract Enums.Episode Code { get; }
        public abstract int BossStarRequirements { get; }
        public abstract List<CheckpointData> Checkpoints { get; set; }

        public abstract int CreditsReward { get; }
        public abstract int PremiumCreditsReward { get; }
        public abstract int FuelCost { get; }

        public abstract string LevelFolder { get; }
        public abstract string AmbientPath { get; }
        public abstract string MusicPath { get; }
        public abstract string BossMusicPath { get; }
        public abstract string TireEffectPath { get; }
        public abstract string BrakeEffectPath { get; }
        public abstract string ArtPath { get; }
        public abstract string MaterialPath { get; }
        public abstract string ObjectPath { get; }
        public abstract string MapChildPath { get; } //name of the child of "Map Holder"
        /// <summary>
        /// Each subclass returns its own array field, not a copy, so writing into the returned
        /// array changes that episode's settings for every later caller.
        /// </summary>
        public abstract float[] TerrainSettings { get; }

        /// <summary>
        /// Counts one star for each Done objective across every checkpoint. For example,
        /// checkpoints with 2, 3 and 0 done objectives give 5. It reads the Checkpoints property,
        /// so a list swapped in through the setter is what gets counted.
        /// </summary>
        public virtual int GetStarsUnlocked()
        {
            int result = 0;
            foreach(CheckpointData data in Checkpoints)
            {
                foreach(Objective single in data.Objectives)
                {
                    if (single.Done)
                        ++result;
                }
            }
            return result;
        }

        /// <summary>
        /// Escobar and NorvaVel override this color.
        /// </summary>
        public virtual Color mainCameraColor{
			get{
                // Default color for episodes that don't override it; Hillbilly, Scifi, Ghetto and
                // Communism use it.
                return new Color(0.92157f, 0.68235f, 0.0f, 0.01961f);
            }
        }
    }

    /// <summary>
    /// Escobar gives only premium credits as its reward, and its camera color overrides the
    /// default.
    /// </summary>
    public class Escobar : Episode
    {

        /// <summary>
        /// Four values read through TerrainSettings. Each episode keeps its own array.
        /// </summary>
        float[] terrainSettings = new float[4] { 8f, 8f, 4f, 10f };

        public Escobar()
        {
            // Checkpoints are built here with Escobar's code and count. Without this call,
            // Checkpoints stays null and GetStarsUnlocked would fail on it.
            this._checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Escobar, Constants.ESCOBAR_CHECKPOINT_COUNT);
            // The 200 here and the 200 returned by PremiumCreditsReward are separate literals, so
            // changing one does not change the other.
            EpisodeRewards = new List<Reward>()
            {
                new PremiumCreditsReward(200),
            };
        }

        public override Enums.Episode Code
        {
            get { return Enums.Episode.Escobar; }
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
        /// Endless mode opens when the boss is beaten and reads the same field as BossBeaten.
        /// </summary>
        public override bool EndlessAvailable
        {
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements
        {
            get { return Constants.ESCOBAR_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            // This matches the reward list, which has no credits entry.
            get { return 0; }
        }

        public override int FuelCost
        {
            get { return Constants.ESCOBAR_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            // This literal duplicates the amount in the constructor's reward list.
            get { return 200; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Escobar/Levels"; }
        }

        public override string AmbientPath
        {
            // This ambience track is shared with Ghetto.
            get { return "Sounds/Ambience/ghetto_jump_excitement"; }
        }
        public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/Colombiano"; }
        }
        public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/Colombiano_boss"; }
        }
        public override string TireEffectPath
        {
            // The gravel tire and brake sounds are shared with Communism.
            get { return "Sounds/FX/suti_gravel"; }
        }
        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_gravel"; }
        }

        public override string ArtPath
        {
            get { return "Episodes/Escobar/Art"; }
        }

        public override string MaterialPath
        {
            get { return "Episodes/Escobar/Materials"; }
        }

        public override string ObjectPath
        {
            get { return "Episodes/Escobar/Objects"; }
        }

        public override string MapChildPath
        {
            // The name of the child under "Map Holder" for this episode.
            get { return "Map Holder/Episode 5"; }
        }

        public override Color mainCameraColor
        {
            get{
                // An opaque color that replaces the base default.
                return new Color(0.6f, 0.06f, 0.29f, 1f);

            }
        }

        public override float[] TerrainSettings
        {
            get { return terrainSettings; }
        }
    }

    /// <summary>
    /// Ghetto uses the base camera color and gives three rewards: credits, premium credits and a
    /// vehicle part.
    /// </summary>
    public class Ghetto : Episode
    {

        /// <summary>
        /// Four terrain values, read through TerrainSettings.
        /// </summary>
        float[] terrainSettings = new float[4] { 8f, 2f, 0.5f, 24f };

        public Ghetto()
        {
            // Checkpoints are built with Ghetto's own code and count constant.
            this._checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Ghetto, Constants.GHETTO_CHECKPOINT_COUNT);
            EpisodeRewards = new List<Reward>()
            {
                new CreditsReward(Constants.GHETTO_CREDITS_REWARD),
                new PremiumCreditsReward(Constants.GHETTO_PREMIUM_CREDITS_REWARD),
				new VehiclePartReward(new VehiclePart(3, 1))
            };
        }


        public override Enums.Episode Code
        {
            get { return Enums.Episode.Ghetto; }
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

        public override bool EndlessAvailable
        {
            // Endless mode opens once the boss is beaten.
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements
        {
            get { return Constants.GHETTO_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return Constants.GHETTO_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.GHETTO_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.GHETTO_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Ghetto/Levels"; }
        }

        public override string AmbientPath
        {
            get { return "Sounds/Ambience/ghetto_jump_excitement"; }
        }
        public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/ghetto"; }
        }
        public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/ghetto_boss"; }
        }
        public override string TireEffectPath
        {
            // The asphalt tire and brake sounds are shared with NorvaVel.
            get { return "Sounds/FX/tyres_screeching"; }
        }
        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_asfaltti"; }
        }

        public override string ArtPath
        {
            get { return "Episodes/Ghetto/Art"; }
        }

        public override string MaterialPath
        {
            get { return "Episodes/Ghetto/Materials"; }
        }

        public override string ObjectPath
        {
            get { return "Episodes/Ghetto/Objects"; }
        }

        public override string MapChildPath
        {
            // The map child name that pairs this episode with its object under "Map Holder".
            get { return "Map Holder/Episode 2"; }
        }

        public override float[] TerrainSettings
        {
            get { return terrainSettings; }
        }
    }
	
	/// <summary>
	/// NorvaVel's constructor sets no EpisodeRewards. Its art and materials load from the Prologue
	/// folders, and its camera color is fully transparent black.
	/// </summary>
	public class NorvaVel : Episode
	{
		
		/// <summary>
		/// Four terrain values, read through TerrainSettings.
		/// </summary>
		float[] terrainSettings = new float[4] { 16f, 2f, 0.25f, 48f };
		
		public NorvaVel()
		{
			// Checkpoints are built with NorvaVel's own code and count constant.
			this._checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.NorvaVel, Constants.NORVAVEL_CHECKPOINT_COUNT);
		}
		
		
		public override Enums.Episode Code
		{
			get { return Enums.Episode.NorvaVel; }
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
		
		public override bool EndlessAvailable
		{
			// Endless mode opens once the boss is beaten.
			get { return _bossBeaten; }
		}
		
		public override int BossStarRequirements
		{
			get { return Constants.NORVAVEL_BOSS_STAR_REQUIREMENTS; }
		}
		
		public override List<CheckpointData> Checkpoints
		{
			get { return _checkpoints; }
			set { _checkpoints = value; }
		}
		
		public override int CreditsReward
		{
			// The credit and premium rewards come only from these constants, because no
			// EpisodeRewards list is built for this episode.
			get { return Constants.NORVAVEL_CREDITS_REWARD; }
		}
		
		public override int FuelCost
		{
			get { return Constants.NORVAVEL_FUEL_COST; }
		}
		
		public override int PremiumCreditsReward
		{
			get { return Constants.NORVAVEL_PREMIUM_CREDITS_REWARD; }
		}
		
		public override string LevelFolder
		{
			get { return "Episodes/NorvaVel/Levels"; }
		}
		
		public override string AmbientPath
		{
			get { return "Sounds/Ambience/Circus_audience_excitement"; }
		}
		public override string MusicPath
		{
			get { return "Sounds/GameplayMusic/Circus_jazz"; }
		}
		public override string BossMusicPath
		{
			// The boss track loads from the Hillbilly resource path rather than a NorvaVel one.
			get { return "Sounds/GameplayMusic/Hillbilly_boss"; }
		}
		public override string TireEffectPath
		{
			get { return "Sounds/FX/tyres_screeching"; }
		}
		public override string BrakeEffectPath
		{
			get { return "Sounds/FX/jarrutus_asfaltti"; }
		}
		
		public override string ArtPath
		{
			// Art and materials load from the Prologue folders, while objects come from
			// NorvaVel.
			get { return "Episodes/Prologue/Art"; }
		}
		
		public override string MaterialPath
		{
			get { return "Episodes/Prologue/Materials"; }
		}
		
		public override string ObjectPath
		{
			// Only objects come from the NorvaVel folder.
			get { return "Episodes/NorvaVel/Objects"; }
		}
		
		public override string MapChildPath
		{
			// The map child name under "Map Holder" for this episode.
			get { return "Map Holder/Episode 6"; }
		}
		public override Color mainCameraColor{
			get{
				// Every channel is zero, including alpha, so this returns transparent black.
				return new Color(0f, 0f, 0f, 0f);
			}
		}
		
		public override float[] TerrainSettings
		{
			get { return terrainSettings; }
		}
	}

    /// <summary>
    /// Communism uses the base camera color and gives credits, premium credits and a vehicle part,
    /// as Ghetto does.
    /// </summary>
    public class Communism : Episode
    {

        /// <summary>
        /// Four terrain values, read through TerrainSettings.
        /// </summary>
        float[] terrainSettings = new float[4] { 8f, 12f, 5f, 10f };

        public Communism()
        {
            // Checkpoints are built with Communism's own code and count constant.
            this._checkpoints = BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Communism, Constants.COMMUNISM_CHECKPOINT_COUNT);
            EpisodeRewards = new List<Reward>()
            {
                new CreditsReward(Constants.COMMUNISM_CREDITS_REWARD),
                new PremiumCreditsReward(Constants.COMMUNISM_PREMIUM_CREDITS_REWARD),
				new VehiclePartReward(new VehiclePart(3, 2))

            };
        }


        public override Enums.Episode Code
        {
            get { return Enums.Episode.Communism; }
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

        public override bool EndlessAvailable
        {
            // Endless mode opens once the boss is beaten.
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements
        {
            get { return Constants.COMMUNISM_BOSS_STAR_REQUIREMENTS; }
        }

        public override List<CheckpointData> Checkpoints
        {
            get { return _checkpoints; }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            // The same constant feeds the reward list, so both report one amount.
            get { return Constants.COMMUNISM_CREDITS_REWARD; }
        }

        public override int FuelCost
        {
            get { return Constants.COMMUNISM_FUEL_COST; }
        }

        public override int PremiumCreditsReward
        {
            get { return Constants.COMMUNISM_PREMIUM_CREDITS_REWARD; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Communism/Levels"; }
        }

        public override string AmbientPath
        {
            // Communism is the only episode shown with this ambience, music and boss music.
            get { return "Sounds/Ambience/dictator_alarm"; }
        }
        public override string MusicPath
        {
            get { return "Sounds/GameplayMusic/dictator"; }
        }
        public override string BossMusicPath
        {
            get { return "Sounds/GameplayMusic/dictator_boss"; }
        }
        public override string TireEffectPath
        {
            get { return "Sounds/FX/suti_gravel"; }
        }
        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_gravel"; }
        }

        public override string ArtPath
        {
            get { return "Episodes/Communism/Art"; }
        }

        public override string MaterialPath
        {
            get { return "Episodes/Communism/Materials"; }
        }

        public override string ObjectPath
        {
            get { return "Episodes/Communism/Objects"; }
        }

        public override string MapChildPath
        {
            // The map child name under "Map Holder" for this episode.
            get { return "Map Holder/Episode 4"; }
        }

        public override float[] TerrainSettings
        {
            get { return terrainSettings; }
        }
    }
}
