/*
 * Prices a draw of a number of cards. The base cost comes from the god's table, indexed by card
 * count, and then grows with the number of draws already made this hand in one of three modes. The
 * draw count is capped by the session, which Score passes as its level.
 */
using System;
using UnityEngine;

[System.Serializable]
public struct DrawPenalty
{
	public DrawPenaltyType Type;
	public float Factor;
    public int[] BaseCost;

	public DrawPenalty(DrawPenaltyType type, float factor)
	{
		Type = type;
		Factor = factor;
		// Entry i is the base cost of drawing i+1 cards, so count must be between 1 and the table
		// length.
		BaseCost = new int[] {1, 2, 3, 4, 5};
	}

	public enum DrawPenaltyType
	{
		Additive,
		Cumulative,
		Multiply
	}

    private int GetBaseCost(God god, int count)
    {
        if (count == 0)
            return 0;
        
        // Reads the table from the god's own penalty, not from this instance.
        return god.DrawPenalty.BaseCost[count - 1];
    }

    public int GetCost(God god, int count, int drawCount, int session)
	{
        if (count == 0)
            return 0;

        // For example, on level 2 a third draw is still priced as drawCount 2.
        drawCount = Mathf.Min(drawCount, session);
		
        switch (Type)
		{
			case DrawPenaltyType.Additive:
				return GetCostAdditive(god, count, drawCount, session);
			case DrawPenaltyType.Cumulative:
				return GetCostCumulative(god, count, drawCount, session);
			case DrawPenaltyType.Multiply:
				return GetCostMultiply(god, count, drawCount, session);
		}
		
        return 0;
	}

    private int GetCostAdditive(God god, int count, int drawCount, int session)
    {
        // For example, base 3, drawCount 2 and Factor 1.5 give 3 + 3 = 6.
        return (int) (GetBaseCost(god, count) + drawCount * Factor);
    }
	
    private int GetCostMultiply(God god, int count, int drawCount, int session)
	{
        // The product is zero when drawCount is 0, so the first draw of a hand costs nothing in
        // this mode.
        return (int) (GetBaseCost(god, count) * drawCount * Factor);
	}
	
    private int GetCostCumulative(God god, int count, int drawCount, int session)
	{
        double cost = GetBaseCost(god, count);

        if (cost > 0.0)
        {
            int factor = 0;

            // Each draw adds a step that is one truncated Factor larger than the last. For
            // example, base 2, Factor 2 and drawCount 3 give 2 + 2 + 4 + 6 = 14.
            for (int i = 0; i < drawCount; ++i)
            {
                factor += (int) Factor;
                cost += factor;
            }
        }

        return (int) cost;
	}
}
