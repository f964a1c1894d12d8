/*
 * Picks animations for a computer-controlled fighter from its distance to the opponent and from
 * random rolls, using 6 and 11 as the distance thresholds. CompleteCombo follows a landed attack
 * with the current set's first interrupt animation, which is sometimes swapped for a special.
 * CounterAir answers a jumping or air-attacking opponent with the AirCounter animation, and
 * CounterGround always declines. MakeActionBasedOnDistance plays the first animation index whose
 * close, mid or far tendency range holds the roll, falling through from nearer bands to farther
 * ones when nothing matches.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using XyAnimSpace;
using ALLETIX;

public enum AIDistance : int
{
    eAIClose,
    eAIMid,
    eAIFar,
}

public enum AIState : int
{
    eStandingGaurd,
    ePatrol,
    eAtEase,
    eFarming,
    eSelling,
}

public class AIControl
{
    public float RunStart;
    public float RunTime;
	/// <summary>
	/// The animation index that CounterAir plays. The constructor never sets it, so it stays 0
	/// until a caller assigns it.
	/// </summary>
	public int AirCounter;
    /// <summary>
    /// Holds the close, mid and far range tables that MakeActionBasedOnDistance checks each roll
    /// against.
    /// </summary>
    public AIActionTendency Tendency = new AIActionTendency();
    public int Level = 5;
    

    public AIControl()
    {
        RunStart = 0;
        RunTime = 0;
    }

    /// <summary>
    /// Returns true only when a follow-up animation was started and SetAnim reported success. A
    /// distance of 6 or more, or an attack that did not land, gives false.
    /// </summary>
    public bool CompleteCombo(Fighter AIchar, float dist)
    {
        if ((dist < 6) && (AIchar.CurrentAttackLanded))
        {
            int nbrInterruptAnims = AIchar.GetCurrentSet().interrupts.nbrInterruptAnims;
            int anim = AIchar.GetCurrentSet().interrupts.interrupAnims[0];

            if (nbrInterruptAnims > 0)
            {
                // The second hard attacks, high and low, are varied at random: of the four
                // outcomes, one keeps the listed animation, two switch to SPECIAL1 and one to
                // SPECIAL1_AIR.
                if (anim == animConsts.HIGH_HARD_ATTACK2 || anim == animConsts.LOW_HARD_ATTACK2)
                {
                    switch (Alletix.Instance.GetRandomNumber(4))
                    {
                        case 0:
                            break;
                        case 1:
                            anim = animConsts.SPECIAL1;
                            break;
                        case 2:
                            anim = animConsts.SPECIAL1;
                            break;
                        case 3:
                            anim = animConsts.SPECIAL1_AIR;
                            break;
                    }
                }

                // Any other first interrupt is played exactly as listed in the set.
                return AIchar.SetAnim(anim);
            }
        }

        return false;
    }

    public bool CounterAir(Fighter AIchar, Fighter opponent, float dist)
    {
        if (dist < 6)
        {
            if (opponent.GetCurrentSet().animType == XyAnimType.eJump || opponent.GetCurrentSet().animType == XyAnimType.eAttackAir)
            {
                // The counter depends only on the opponent's animation type, not on whether this
                // fighter is standing, crouching or airborne.
                return AIchar.SetAnim(this.AirCounter);
            }
        }

        return false;
    }

    public bool CounterGround(Fighter AIchar, Fighter opponent, float dist)
    {
        return false;
    }


    public void MakeActionBasedOnDistance(Fighter AIchar, float dist)
    {
        // If GetRandomNumber(100000) yields 0 to 99999, integer division by 500 gives a roll of 0
        // to 199; for example, 73250 / 500 = 146. The same roll is reused for every band below.
        int randomNum = Alletix.Instance.GetRandomNumber(100000) / 500;

        if (dist < 6)
        {
            // While airborne, a roll under 100 plays AIR_ATTACK1 and under 200 AIR_ATTACK2, so
            // with a 0 to 199 roll every airborne case ends here.
            if (AIchar.GetCurrentSet().standingState == XyAnimStandingState.eAir)
            {
                if (randomNum < 100)
                {
                    AIchar.SetAnim(animConsts.AIR_ATTACK1);
                    return;
                }
                else if (randomNum < 200)
                {
                    AIchar.SetAnim(animConsts.AIR_ATTACK2);
                    return;
                }
            }

            // Plays the first animation index below e_SetMax whose close range holds the roll.
            // When none does, control drops into the mid check, which a distance under 6 also
            // passes.
            for (int i = 0; i < (int)XyFighterAnims.e_SetMax; i++)
            {
                if (this.Tendency.CloseTendencies.InRange(randomNum, i))
                {
                    AIchar.SetAnim(i);
                    return;
                }
            }
        }

        if (dist < 11)
        {
            for (int i = 0; i < (int)XyFighterAnims.e_SetMax; i++)
            {
                if (this.Tendency.MidTendencies.InRange(randomNum, i))
                {
                    AIchar.SetAnim(i);
                    return;
                }
            }
        }

        // Reached for distances of 11 or more and for any roll that no nearer table claimed. If no
        // far range holds the roll either, no animation is started.
        for (int i = 0; i < (int)XyFighterAnims.e_SetMax; i++)
        {
            if (this.Tendency.FarTendencies.InRange(randomNum, i))
            {
                AIchar.SetAnim(i);
                return;
            }
        }
    }
}
