/*
 * Base for achievements: subclasses supply the type, amount, text keys and the completion test
 * against Stats, while the base holds the per-level prizes and requirements.
 */
using FreakData;

public abstract class Achievement
{
    public int LevelsCompleted;
    public int LevelsReclaimed;
    public bool IsDone;

    public abstract Enums.Achievement AchievementType { get; }

    public abstract float Amount { get; }

    public abstract bool IsCompleted(Stats stats);

    public abstract string DecsriptionKey { get; }

    public abstract string TitleKey { get; }

    public FreakData.Reward[] PrizeLevels { get; private set; }

    public int[] Requirements { get; private set; }

    public Achievement(Stats stats, int[] prizeLevels, int[] requirements)
    {
        var numLevels = prizeLevels.Length;
        var prizes = new FreakData.Reward[numLevels];
        // Wraps each integer as a premium credit reward in the same order, so prizeLevels {5, 10}
        // gives two rewards.
        for (int i = 0; i < numLevels; i++)
        {
            prizes[i] = new FreakData.PremiumCreditsReward(prizeLevels[i]);
        }
        PrizeLevels = prizes;
        Requirements = requirements;
    }

    public Achievement(Stats stats, FreakData.Reward[] prizeLevels, int[] requirements)
    {
        PrizeLevels = prizeLevels;
        Requirements = requirements;
    }
}
