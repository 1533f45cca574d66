/*
 * Describes an episode with no cost and no rewards: fuel cost, credits, premium credits and the
 * boss star requirement are all zero, and both boss music and the map child path are empty
 * strings. Checkpoints are rebuilt from BellariaUtils with a count of 1 on every read. The main
 * camera colour has every channel at zero. Availability and boss state use the base class's
 * _available and _bossBeaten fields, and endless mode follows BossBeaten.
 */
using System.Collections.Generic;

using UnityEngine;

namespace FreakData
{
    public class Prologue : Episode
    {
        #region ISerializable Members

        public override string MusicPath { get { return "Sounds/GameplayMusic/Circus_jazz"; } }

        public override string BossMusicPath { get { return string.Empty; } }

        #endregion

        public override Enums.Episode Code
        {
            get { return Enums.Episode.Prologue; }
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
        /// Endless mode opens only after BossBeaten has been set, since it reads the same field.
        /// </summary>
        public override bool EndlessAvailable
        {
            get { return _bossBeaten; }
        }

        public override int BossStarRequirements { get { return 0; } }

        /// <summary>
        /// Every read builds a fresh one-entry list, so edits made to a returned list are not seen
        /// by the next read.
        /// </summary>
        public override List<CheckpointData> Checkpoints
        {
            get { return BellariaUtils.CreateBaseCheckpoints(Enums.Episode.Prologue, 1); }
            set { _checkpoints = value; }
        }

        public override int CreditsReward
        {
            get { return 0; }
        }

        public override int FuelCost
        {
            get { return 0; }
        }

        public override int PremiumCreditsReward
        {
            get { return 0; }
        }

        public override string LevelFolder
        {
            get { return "Episodes/Prologue/Levels"; }
        }


        public override string AmbientPath
        {
            get { return "Sounds/Ambience/Circus_audience_excitement"; }
        }

        public override string TireEffectPath
        {
            get { return "Sounds/FX/tyres_screeching"; }
        }

        public override string BrakeEffectPath
        {
            get { return "Sounds/FX/jarrutus_asfaltti"; }
        }

        public override string ArtPath { get { return "Episodes/Prologue/Art"; } }


        public override string MaterialPath { get { return "Episodes/Prologue/Materials"; } }

        public override string ObjectPath { get { return "Episodes/Prologue/Objects"; } }

        public override string MapChildPath { get { return string.Empty; } }

        /// <summary>
        /// A new Color is returned with red, green, blue and alpha all at 0.
        /// </summary>
        public override Color mainCameraColor { get { return new Color(0, 0, 0, 0); } }

        /// <summary>
        /// The array is returned by reference, so writing into it changes what every later read on
        /// this instance sees.
        /// </summary>
        private float[] terrainSettings = new float[4] { 16, 2, 0.25f, 48 };
        public override float[] TerrainSettings
        {
            get { return terrainSettings; }
        }
    }
}
