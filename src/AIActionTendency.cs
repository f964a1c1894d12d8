/*
 * Maps AI choices onto a number line and decides whether to block. Each AIAction claims a slice of
 * a running decision total. AITendency holds one AIAction per slot below XyFighterAnims.e_SetMax.
 * AIActionTendency keeps separate close, mid and far tendencies plus a ThinkTime that drives
 * MakeBlockDecision.
 */
using ALLETIX;

public class AIAction
{
    public int DisStart;
    public int DisEnd;
    public int DisRange;
    public AIAction()
    {
        this.DisStart = 0;
        this.DisEnd = 0;
        this.DisRange = 0;
    }

    /// <summary>
    /// Slices are laid end to end: starting at 0 with ranges 10 then 5 gives 0..10 and 10..15, and
    /// dicisionCurrent ends at 15.
    /// </summary>
    public void SetDicisionRange(int range, ref int dicisionCurrent)
    {
        this.DisStart = dicisionCurrent;
        this.DisEnd = dicisionCurrent + range;
        this.DisRange = range;
        dicisionCurrent += range;
    }

    public bool InRange(int dis)
    {
        // Both bounds are inclusive here, so a value of 10 in the example above matches both
        // slices.
        if (dis >= this.DisStart && dis <= this.DisEnd)
        {
            return true;
        }
        return false;
    }
}

public class AITendency
{
    public AIAction[] Actions;
    
    public int OverallRange;

    public AITendency()
    {
        Actions = new AIAction[(int)XyFighterAnims.e_SetMax];
        for (int i = 0; i < Actions.Length; i++)
        {
            this.Actions[i] = new AIAction();
        }
    }

    public void SetRange(int dis, int actionid)
    {
    }

    public bool InRange(int dis, int i)
    {
        // Unlike AIAction.InRange, this one leaves out DisEnd, so adjacent slices do not overlap.
        if (dis >= Actions[i].DisStart && dis < Actions[i].DisEnd)
        {
            return true;
        }
        return false;
    }
}

public class AIActionTendency
{
    public AITendency CloseTendencies;
    public AITendency MidTendencies;
    public AITendency FarTendencies;

    public int ThinkTime;
    public int BlockTendency;

	
    public AIActionTendency()
    {
        this.ThinkTime = 7;
        this.CloseTendencies = new AITendency();
        this.MidTendencies = new AITendency();
        this.FarTendencies = new AITendency();
    }

    public void Init()
    {

    }

    public void Init_S1()
    {

    }

    public int MakeDecision(AIDistance distance)
    {
        return 0;
    }

    public bool MakeBlockDecision()
    {
        // The method blocks unless the random draw is greater than ThinkTime * 10. With the
        // default of 7, a draw of 70 blocks and a draw of 71 does not.
        if (ThinkTime * 10 < Alletix.Instance.GetRandomNumber(100)) return false;

        return true;
    }
}
