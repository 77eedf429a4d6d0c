/*
 * Derives each level's goal: the meter's start, the target to reach and a reward of 100 per level.
 * Up to level 30 the start and target come from Mathfx.Hermite calls driven by level progress.
 * After that the start follows fixed bands and the target grows linearly.
 */
using System;

public static class ScoreCurve
{
    public const int MIN_START = 3;
    public const int MAX_SESSION = 30;
    public const int MAX_MAX_SESSION = 60;
    public const int GO_FUCK_YOURSELF = 80;

    public static Goal Current(State state)
    {
        Goal goal = new Goal();
        goal.Start = GetStart(state.Level);
        goal.Target = GetTarget(state.Level, goal.Start);
        goal.Reward = state.Level * 100;
        return goal;
    }

    /// <summary>
    /// Bands: up to 30 uses the curve, 31–60 the endgame pattern, 61–80 MIN_START, and above 80 a
    /// start of 1.
    /// </summary>
    public static int GetStart(int sessions)
    {
        if (sessions > GO_FUCK_YOURSELF)
            return 1;

        if (sessions > MAX_MAX_SESSION)
            return MIN_START;

        if (sessions > MAX_SESSION)
            return GetEndgameStart(sessions);

        // Level 1 gives progress 0 and level 16 gives 0.5.
        float progress = (sessions - 1) / (float) MAX_SESSION;
        return (int) Math.Round(Mathfx.Hermite(30f, MIN_START, progress));
    }

    private static int GetEndgameStart(int sessions)
    {
        int extra = sessions - MAX_SESSION;
        int offset = 0;

        // extra is level minus 30. Odd values give 4, values that are even but not multiples of 4
        // give 5, and multiples of 4 give 3. For example, levels 31, 32 and 34 start at 4, 5 and
        // 3.
        if (extra % 2 != 0)
            offset = 1;
        else if (extra % 4 != 0)
            offset = 2;

        return MIN_START + offset;
    }

    public static int GetTarget(int sessions, int start)
    {
        if (sessions > MAX_SESSION)
            return 99 + (sessions - MAX_SESSION) * 5;

        float progress = sessions / (float) MAX_SESSION;
        float target = Mathfx.Hermite(5f, 99f, progress);
        // The curve value is truncated before the start is added.
        return start + (int) target;
    }

    [Serializable]
    public struct Goal
    {
        public int Start;
        public int Target;
        public int Reward;

        public Goal(int start, int target, int reward = 0)
        {
            Start = start;
            Target = target;
            Reward = reward;
        }

        public override string ToString()
        {
            return string.Format("[Goal: Start={0}, Target={1}]", Start, Target);
        }

        /// <summary>
        /// Equality and the hash use Start and Target only, so two goals that differ only in Reward
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof(Goal))
            {
                return false;
            }
            var other = (Goal)obj;
            return Start == other.Start && Target == other.Target;
        }

        public override int GetHashCode()
        {
            return Start.GetHashCode() ^ Target.GetHashCode();
        }
    }

    [Serializable]
    public struct State
    {
        public int Level;

        public State(int level)
        {
            Level = level;
        }

        public override string ToString()
        {
            // Labels the level as Sessions.
            return string.Format("[State: Sessions={0}]", Level);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != typeof(State))
            {
                return false;
            }
            var other = (State)obj;
            return Level == other.Level;
        }

        public override int GetHashCode()
        {
            return Level.GetHashCode();
        }
    }
}
