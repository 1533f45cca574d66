/*
 * Builds the rules and starting state of one checkpoint: Init fills the objective list, the unlock
 * flag, the boss flag and the part reward from fixed tables picked by episode and checkpoint
 * number. Every listed episode starts with a Completed objective, all but Escobar then add
 * NoDamage, and most checkpoint cases add a FastTime limit, plus a BallSack goal in Escobar. A
 * checkpoint gives a fixed VehiclePart, sets RandomPart, or gives no part. BestTime and
 * ObjectivesCompleted are never written here; SerializableCheckpoint carries fields with the same
 * names.
 */
using System.Collections.Generic;
using FreakData;

public class CheckpointData
{
    /// <summary>
    /// Init sets this true only for Hillbilly checkpoint 1; every other case sets it false, and an
    /// unmatched checkpoint leaves it as it was.
    /// </summary>
    public bool Unlocked;
    /// <summary>
    /// Set true only in each episode's boss case: Hillbilly 6, Ghetto 7, Scifi 8, Communism 9 and
    /// Escobar 10. Init never sets it back to false.
    /// </summary>
    public bool Boss;
    /// <summary>
    /// Init never assigns Endless.
    /// </summary>
    public bool Endless;

    /// <summary>
    /// Not touched by Init, so it is zero on a new object.
    /// </summary>
    public float BestTime;
    public List<Objective> Objectives;
    /// <summary>
    /// Only the fixed-reward cases assign this; cases that set RandomPart, boss cases and NorvaVel
    /// cases leave it as it was, which is null on a new object.
    /// </summary>
    public VehiclePart reward;
    /// <summary>
    /// Set true in cases that give a random part instead of a fixed reward; Init never clears it.
    /// </summary>
    public bool RandomPart;

    /// <summary>
    /// Not touched by Init.
    /// </summary>
    public int ObjectivesCompleted;
    

    /// <summary>
    /// checkpoint is a zero-based index and episodeCode picks the table. An episode with no case
    /// leaves Objectives empty; a checkpoint beyond the episode's last case keeps only the
    /// objectives added before the inner switch, with no time limit, reward or flag change.
    /// </summary>
    public void Init(int checkpoint, Enums.Episode episodeCode)
    {
        // A fresh list on every call, so objectives from an earlier Init are dropped, while the
        // flags and reward are not reset.
        Objectives = new List<Objective>();
        // Turns the index one-based to match the case labels: index 0 selects case 1, index 5
        // selects case 6.
        checkpoint++;
        switch (episodeCode)
        {
            #region HillbillyCheckpoint
            // Hillbilly: six checkpoints. Cases 1 to 4 give Level_C parts in the order TopSpeed,
            // Spin, Suspension, Tire, case 5 gives a random part, and case 6 is the boss.
            case Enums.Episode.Hillbilly:
                // These two come first in the list for every checkpoint of this episode, ahead of
                // any time limit.
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());
                // Checkpoint numbers above 6 match no case here.
                switch (checkpoint)
                {
                    case 1:
                        // The only checkpoint in any episode that Init marks unlocked.
                        Unlocked = true;
                        // Time limits across Hillbilly rise 90, 90, 95, 100, 100.
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_C, Enums.VehiclePart.TopSpeed);
                        break;

                    case 2:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_C, Enums.VehiclePart.Spin);
                        break;

                    case 3:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 95f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_C, Enums.VehiclePart.Suspension);
                        break;

                    case 4:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 100f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_C, Enums.VehiclePart.Tire);
                        break;

                    case 5:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 100f });
                        // No reward is assigned here; RandomPart is set instead.
                        RandomPart = true;
                        break;

                    case 6:
                        Unlocked = false;
                        // The boss has no FastTime objective, so its list is only Completed and
                        // NoDamage.
                        Boss = true;
                        break;
                }
                break;
            #endregion

            #region GhettoCheckpoint
            // Ghetto: seven checkpoints. Level_B parts come at 1 (TopSpeed), 3 (Spin), 4
            // (Suspension) and 6 (Tire), random parts at 2 and 5, and case 7 is the boss.
            case Enums.Episode.Ghetto:
                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());

                switch (checkpoint)
                {
                    case 1:
                        // Unlike Hillbilly, the first checkpoint of this episode starts locked.
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_B, Enums.VehiclePart.TopSpeed);
                        break;

                    case 2:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 75f });
                        RandomPart = true;
                        break;

                    case 3:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 85f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_B, Enums.VehiclePart.Spin);
                        break;

                    case 4:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 75f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_B, Enums.VehiclePart.Suspension);
                        break;

                    case 5:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        RandomPart = true;
                        break;

                    case 6:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 75f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_B, Enums.VehiclePart.Tire);
                        break;

                    case 7:
                        Unlocked = false;
                        // Like the Hillbilly boss, this one has no time limit.
                        Boss = true;
                        break;
                }
                break;
            #endregion

            #region SciFiCheckpoints
            // Scifi: eight checkpoints. Level_A parts come at 1, 3, 5 and 7 in the order TopSpeed,
            // Spin, Suspension, Tire, random parts at 2, 4 and 6, and case 8 is the boss.
            case Enums.Episode.Scifi:

                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());

                switch (checkpoint)
                {
                    case 1:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 70f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.TopSpeed);
                        break;

                    case 2:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 95f });
                        RandomPart = true;
                        break;

                    case 3:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 85f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Spin);
                        break;

                    case 4:
                        Unlocked = false;
                        // 120 is the longest time limit of this episode; the others range from 70
                        // to 110.
                        Objectives.Add(new FastTime() { Requirement = 120f });
                        RandomPart = true;
                        break;

                    case 5:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 100f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Suspension);
                        break;

                    case 6:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 110f });
                        RandomPart = true;
                        break;

                    case 7:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 105f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Tire);
                        break;

                    case 8:
                        Unlocked = false;
                        // Unlike the Hillbilly and Ghetto bosses, this boss also has a time limit,
                        // here 75.
                        Boss = true;
                        Objectives.Add(new FastTime() { Requirement = 75f });
                        break;
                }

                break;
            #endregion

            #region CommunismCheckpoint
            // Communism: nine checkpoints. Fixed Level_A parts at 1, 3, 5 and 7 (TopSpeed, Spin,
            // Suspension, Tire) alternate with random parts at 2, 4, 6 and 8, and case 9 is a boss
            // with a 90 limit.
            case Enums.Episode.Communism:

                Objectives.Add(new Completed());
                Objectives.Add(new NoDamage());

                switch (checkpoint)
                {
                    case 1:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 75f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.TopSpeed);
                        break;

                    case 2:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 85f });
                        RandomPart = true;
                        break;

                    case 3:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Spin);
                        break;

                    case 4:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        RandomPart = true;
                        break;

                    case 5:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Suspension);
                        break;

                    case 6:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 100f });
                        RandomPart = true;
                        break;

                    case 7:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_A, Enums.VehiclePart.Tire);
                        break;

                    case 8:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        RandomPart = true;
                        break;

                    case 9:
                        Unlocked = false;
                        Boss = true;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        break;
                }

                break;
            #endregion

            #region EscobarCheckpoint
            // Escobar: ten checkpoints, and the only episode with no NoDamage objective; each case
            // adds a FastTime limit and a BallSack goal, so the list reads Completed, FastTime,
            // BallSack.
            case Enums.Episode.Escobar:

                Objectives.Add(new Completed());

                switch (checkpoint)
                {
                    case 1:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 80f });
                        // BallSack goals across the episode are 1, 1, 3, 1, 1, 1, 2, 2, 2, 3.
                        Objectives.Add(new BallSack() { Requirement = 1f });
                        // Level_S parts come at 1, 3, 6 and 9 in the order TopSpeed, Spin,
                        // Suspension, Tire; cases 2, 4, 5, 7 and 8 set RandomPart.
                        reward = new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.TopSpeed);
                        break;

                    case 2:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 80f });
                        Objectives.Add(new BallSack() { Requirement = 1f });
                        RandomPart = true;
                        break;

                    case 3:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 70f });
                        Objectives.Add(new BallSack() { Requirement = 3f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Spin);
                        break;

                    case 4:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        Objectives.Add(new BallSack() { Requirement = 1f });
                        RandomPart = true;
                        break;

                    case 5:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 95f });
                        Objectives.Add(new BallSack() { Requirement = 1f });
                        RandomPart = true;
                        break;

                    case 6:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 105f });
                        Objectives.Add(new BallSack() { Requirement = 1f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Suspension);
                        break;

                    case 7:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        Objectives.Add(new BallSack() { Requirement = 2f });
                        RandomPart = true;
                        break;

                    case 8:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        Objectives.Add(new BallSack() { Requirement = 2f });
                        RandomPart = true;
                        break;

                    case 9:
                        Unlocked = false;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        Objectives.Add(new BallSack() { Requirement = 2f });
                        reward = new VehiclePart(Enums.VehicleLevel.Level_S, Enums.VehiclePart.Tire);
                        break;

                    case 10:
                        Unlocked = false;
                        // The boss keeps a 90 limit and a BallSack goal of 3, the highest used.
                        Boss = true;
                        Objectives.Add(new FastTime() { Requirement = 90f });
                        Objectives.Add(new BallSack() { Requirement = 3f });
                        break;
                }

                break;
            #endregion

			#region NorvaVel

			// NorvaVel has five checkpoints with no part reward or RandomPart, and none is a
			// boss; its first is unlocked by EnableNorvaVel.
			case Enums.Episode.NorvaVel:
				Objectives.Add(new Completed());
				Objectives.Add(new NoDamage());
				// Any checkpoint past 5 keeps only Completed and NoDamage.
				switch (checkpoint)
				{
					case 1:
						Unlocked = false;
						// Time limits run 105, 110, 135, 150, 120; 150 at checkpoint 4 is the
						// longest limit in any episode.
						Objectives.Add(new FastTime() { Requirement = 105f });
						break;

					case 2:
						Unlocked = false;
						Objectives.Add(new FastTime() { Requirement = 110f });
						break;

					case 3:
						Unlocked = false;
						Objectives.Add(new FastTime() { Requirement = 135f });
						break;
			
					case 4:
						Unlocked = false;
						Objectives.Add(new FastTime() { Requirement = 150f });
						break;

					case 5:
						Unlocked = false;
						Objectives.Add(new FastTime() { Requirement = 120f });
						break;
				}

				break;
			#endregion
		}
    }
}
