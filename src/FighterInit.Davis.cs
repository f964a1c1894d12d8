/*
 * Configures one fighter by writing fixed values into the animation sets of fighter.animContainer,
 * addressed by index, and into its AI weights. InitDavis_ActionData gives each set its type,
 * movement and interrupt data. It then calls InitDavis_StandingAttacks and
 * InitDavis_CrouchingAttacks to fill in hit data for sets 9–16, and finishes air attacks 17 and 18
 * itself. InitDavis_Specials fills special sets 33–35, and InitDavis_AITendencies weights AI
 * actions using the same numbers. Interrupt lists and Result fields name other sets by index, so
 * renumbering one set means updating every place that refers to it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XyAnimSpace;
using XyObjectSpace;

public partial class FighterInit
{
    public void InitDavis_Specials(Fighter fighter)
    {
        // Loads the static model from the content path before the special sets are set up; it runs
        // again every time this method is called.
        DavisProj.LoadStatic("Content/Static/Diamond.xto");
        XyBoneAnimKeySet anim;

        // 33 - Special 1
        anim = fighter.animContainer.animSets[33];
        // With a count of zero, no set is listed as able to cut into Special 1. Specials 2 and 3
        // do not touch their interrupt data here, so they keep whatever it already holds.
        anim.interrupts.nbrInterruptAnims = 0;
        // Special 1 gets 0.75 here, while Specials 2 and 3 both use 1.
        anim.timeModifier = 0.75f;
        // Special 1 allows up to 3 hits with HitDelay 0.1. Special 2 allows 2 hits at 0.05 and
        // Special 3 allows 5 at 0.03.
        anim.hitData.MaxHits = 3;
        anim.hitData.HitDelay = 0.1f;
        anim.hitData.DamageBlocked = 1f;
        anim.hitData.DamageUnBlocked = 4f;
        // Specials 1 and 2 cost 10 energy and Special 3 costs 30.
        anim.energyCost = 10.0f;
        // Result values match set indices from InitDavis_ActionData. 30 is a KO set, 20 and 23 are
        // block sets, and InitDavis_ActionData types set 30 as eHit.
        anim.hitData.ResultUnBlockedStanding = 30;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 30;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 30;
        anim.hitData.DamageBlocked = 2f;
        anim.hitData.DamageUnBlocked = 20f;
        // Special 1 sets AttackScale to false, and Special 3 sets it to true.
        anim.hitData.AttackScale = false;
        // The z component 0.5 has the same sign and size as walk set 6. It applies until
        // motionVectorTimeEnd, which is 12 here and 8 for Special 2.
        anim.motionVector = new Vector3(0, 0, 0.5f);
        // Both wrist bones are looked up by name on each call. Every attack configured in this
        // file uses this same pair as its attack parts.
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "Special1";
        // The specials use an endTimeDelay of 5, while the standing and crouching attacks use 4.
        anim.endTimeDelay = 5.0f;
        anim.motionVectorTimeEnd = 12.0f;

        // 34 - Special 2
        anim = fighter.animContainer.animSets[34];
        anim.hitData.MaxHits = 2;
        anim.hitData.HitDelay = 0.05f;
        anim.hitData.DamageBlocked = 1f;
        anim.hitData.DamageUnBlocked = 4f;

        anim.energyCost = 10.0f;
        // Special 2 uses 29 for all three unblocked results, the other KO set, instead of the 30
        // used by Specials 1 and 3.
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 29;
        // Special 2 is the only special given an AttackStart; Specials 1 and 3 leave it unassigned
        // here.
        anim.hitData.AttackStart = 4.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "Special1";
        anim.timeModifier = 1;
        anim.motionVector = new Vector3(0, 0, 0.5f);
        // The invincible window runs from 0 to 12, which outlasts the forward motion ending at 8.
        anim.invincibleStart = 0.0f;
        anim.invincibleEnd = 12.0f;
        anim.motionVectorTimeEnd = 8.0f;
        // Slow time on hit is turned off for Special 2 and on for Special 3.
        anim.slowTimeOnHit = false;
        anim.endTimeDelay = 5.0f;

        // 35 - Special 3
        anim = fighter.animContainer.animSets[35];
        // Special 3 costs 30 energy, three times the cost of the other two specials.
        anim.energyCost = 30.0f;
        anim.hitData.ResultUnBlockedStanding = 30;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 30;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 30;
        // AttackScale is true here, unlike Special 1.
        anim.hitData.AttackScale = true;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "Hit2";
        // Special 3 starts with slow time: slowTime 0.01 held for slowTimeLength 0.5. It also sets
        // slowTimeOnHit below, so both the start and each hit use the slow-time settings.
        anim.setSlowTimeAtStart = true;
        anim.slowTime = 0.01f;
        anim.slowTimeLength = 0.5f;
        anim.endTimeDelay = 5.0f;
        anim.timeModifier = 1;
        anim.motionVector = new Vector3(0, 0, 0.5f);
        anim.invincibleStart = 0.0f;
        anim.invincibleEnd = 12.0f;
        anim.slowTimeOnHit = true;
        // Five hits at a 0.03 delay, each worth 6 unblocked or 1 blocked, give the most hits of
        // the three specials.
        anim.hitData.MaxHits = 5;
        anim.hitData.HitDelay = 0.03f;
        anim.hitData.DamageBlocked = 1f;
        anim.hitData.DamageUnBlocked = 6f;
        anim.motionVectorTimeEnd = 12.0f;

    }

    public void InitDavis_AITendencies(Fighter fighter)
    {
        // range is passed by reference to every SetDicisionRange call in a group. The value it
        // holds after the group's last call is stored as that group's OverallRange.
        int range = 0;
        // AirCounter is given 33, the same number as the Special 1 animation set.
        fighter.AIControl.AirCounter = 33;

        // The far group weighs only three actions: 36, Forward and Approach. Approach gets the
        // largest argument, 10.
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(3, ref range);    // Forward	
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref range); // Approach
        // The running value from the far group's calls becomes its OverallRange before range is
        // reused.
        fighter.AIControl.Tendency.FarTendencies.OverallRange = range;

        // The reset makes the mid group start from 0 instead of carrying over the far group's
        // final value; the close group's reset below does the same.
        range = 0;
        // At mid distance the weights include specials 33 and 34 but not 35.
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(4, ref range);
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(2, ref range);// Forward
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref range); // Run
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref range);// Approach
        fighter.AIControl.Tendency.MidTendencies.OverallRange = range;

        range = 0;
        // At close distance all three specials are weighted. Action indices 9–16 and 33–35 use the
        // same numbers as the attack and special animation sets.
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(4, ref range);
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref range);// Approach
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(2, ref range);// Forward
        // The opening punches 9 and 13 get 10 each, and their follow-ups 10–12 and 14–16 get 5
        // each.
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref range);// High Punch	
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref range);// High Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref range);// High Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref range);// High Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref range);// Low Punch
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref range);// Low Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref range);// Low Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref range);// Low Punch Chain
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref range);
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref range);// Step Back
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref range);// Block Mid
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref range);   // Block Low
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref range);// Jump
        // The close group's OverallRange is whatever range holds after all 18 calls above.
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = range;
    }

    public void UpdateDavis_Special(Fighter fighter, XyProjectileManager projMan)
    {
    }

    public void InitDavis_StandingAttacks(Fighter fighter)
    {
        XyBoneAnimKeySet anim;

        // 9 - Att1
        anim = fighter.animContainer.animSets[9];
        // Set 9 opens the standing chain. From interruptStart 8 it can be cut into 10, 11 or 12,
        // or into any special 33–35. nbrInterruptAnims is kept equal to the number of
        // interrupAnims entries filled, 6 here.
        anim.interrupts.nbrInterruptAnims = 6;
        anim.interrupts.interruptStart = 8.0f;
        anim.interrupts.interrupAnims[0] = 10;
        anim.interrupts.interrupAnims[1] = 11;
        anim.interrupts.interrupAnims[2] = 12;
        anim.interrupts.interrupAnims[3] = 33;
        anim.interrupts.interrupAnims[4] = 34;
        anim.interrupts.interrupAnims[5] = 35;
        // The unblocked results point at sets 25 and 27, which InitDavis_ActionData gives the
        // HitLight sound. The blocked results point at block sets 19 and 22.
        anim.hitData.ResultUnBlockedStanding = 25;
        anim.hitData.ResultBlockedStanding = 19;
        anim.hitData.ResultUnBlockedCrouching = 27;
        anim.hitData.ResultBlockedCrouching = 22;
        anim.hitData.ResultUnBlockedAir = 25;
        // Normal attacks deal 0 damage when blocked; only the unblocked value (5 here) does
        // damage.
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 5;
        // The first attacks 9 and 11 become active at 2, and 10 and 12 at 4.
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.endTimeDelay = 4.0f;
        // The hit push along z is -0.2 for the lighter attacks and -0.3 for the heavier ones.
        anim.hitData.HitVector = new Vector3(0, 0, -0.2f);

        // 11 - Att2
        anim = fighter.animContainer.animSets[11];
        // Set 11 can only be cut into a special, with three entries from interruptStart 10.
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        // The unblocked results point at 26 and 28, the HitHard sets, one step heavier than set
        // 9's 25 and 27.
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 26;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 8;
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.endTimeDelay = 4.0f;
        anim.hitData.HitVector = new Vector3(0, 0, -0.3f);
        anim.timeModifier = 1.0f;

        // 10 - Att1
        anim = fighter.animContainer.animSets[10];
        // Set 10 can continue to 11 or 12, or into a special, with five entries starting at 10.
        anim.interrupts.nbrInterruptAnims = 5;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 11;
        anim.interrupts.interrupAnims[1] = 12;
        anim.interrupts.interrupAnims[2] = 33;
        anim.interrupts.interrupAnims[3] = 34;
        anim.interrupts.interrupAnims[4] = 35;
        anim.hitData.ResultUnBlockedStanding = 25;
        anim.hitData.ResultBlockedStanding = 19;
        anim.hitData.ResultUnBlockedCrouching = 27;
        anim.hitData.ResultBlockedCrouching = 22;
        anim.hitData.ResultUnBlockedAir = 25;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 5;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.endTimeDelay = 4.0f;
        anim.hitData.HitVector = new Vector3(0, 0, -0.2f);

        // 12 - Att2
        anim = fighter.animContainer.animSets[12];
        // Set 12 ends the standing chain and can only go into specials.
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        // 30 is a KO set, so an unblocked hit from set 12 in any of the three stances leads to the
        // KO set, and it deals 12 damage.
        anim.hitData.ResultUnBlockedStanding = 30;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 30;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 30;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 12;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.endTimeDelay = 4.0f;

        anim.timeModifier = 0.8f;
        // The heavier push of -0.3 matches set 11.
        anim.hitData.HitVector = new Vector3(0, 0, -0.3f);
        anim.timeModifier = 1.1f;

    }

    public void InitDavis_CrouchingAttacks(Fighter fighter)
    {
        XyBoneAnimKeySet anim;

        // 13 - Att1
        anim = fighter.animContainer.animSets[13];
        // Set 13 opens the crouching chain the same way set 9 does. From interruptStart 8 it can
        // go to 14, 15, 16 or a special.
        anim.interrupts.nbrInterruptAnims = 6;
        anim.interrupts.interruptStart = 8.0f;
        anim.interrupts.interrupAnims[0] = 14;
        anim.interrupts.interrupAnims[1] = 15;
        anim.interrupts.interrupAnims[2] = 16;
        anim.interrupts.interrupAnims[3] = 33;
        anim.interrupts.interrupAnims[4] = 34;
        anim.interrupts.interrupAnims[5] = 35;
        anim.hitData.ResultUnBlockedStanding = 25;
        anim.hitData.ResultBlockedStanding = 19;
        anim.hitData.ResultUnBlockedCrouching = 27;
        anim.hitData.ResultBlockedCrouching = 22;
        anim.hitData.ResultUnBlockedAir = 25;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 5;
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        // Every crouching attack sets eCrouching. The standing attacks leave standingState
        // unassigned here.
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4.0f;
        anim.hitData.HitVector = new Vector3(0, 0, -0.2f);

        // 15 - Att2
        anim = fighter.animContainer.animSets[15];
        // Set 15 can only be cut into a special.
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 26;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 8;
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4.0f;
        anim.hitData.HitVector = new Vector3(0, 0, -0.3f);

        // 14 - Att1
        anim = fighter.animContainer.animSets[14];
        anim.interrupts.nbrInterruptAnims = 5;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 11;
        anim.interrupts.interrupAnims[1] = 12;
        anim.interrupts.interrupAnims[2] = 33;
        anim.interrupts.interrupAnims[3] = 34;
        anim.interrupts.interrupAnims[4] = 35;
        // Set 14 copies set 9's result and damage values: light hit sets 25 and 27, blocks 19 and
        // 22, and 5 damage.
        anim.hitData.ResultUnBlockedStanding = 25;
        anim.hitData.ResultBlockedStanding = 19;
        anim.hitData.ResultUnBlockedCrouching = 27;
        anim.hitData.ResultBlockedCrouching = 22;
        anim.hitData.ResultUnBlockedAir = 25;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 5;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4.0f;
        anim.hitData.HitVector = new Vector3(0, 0, -0.2f);
        
        // 16 - Att2
        anim = fighter.animContainer.animSets[16];
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        // Set 16 ends the crouching chain. An unblocked hit points at KO set 29 rather than 30,
        // for 12 damage.
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0;
        anim.hitData.DamageUnBlocked = 12;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4.0f;

        anim.hitData.HitVector = new Vector3(0, 0, -0.3f);
        // Set 16's timeModifier is 1.1, the same value set 12 ends with.
        anim.timeModifier = 1.1f;
    }

    public void InitDavis_ActionData(Fighter fighter)
    {
        XyBoneAnimKeySet anim;
        // animSpeed is set once for the whole fighter, not per set.
        fighter.animSpeed = 0.8f;

        // Idle
        fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
        // Idle, move and walk sets get -1 and fill no interrupAnims entries. This differs from the
        // 0 used for Special 1 and the air attacks.
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[0].allowSetFacing = true;

        fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        // Set 1 is the crouching idle. It is typed eIdle like set 0 and, like it, allows facing to
        // be set.
        fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

        // Move
        fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        // Set 2 moves at 1.8 along z, more than three times the 0.5 of walk set 6.
        fighter.animContainer.animSets[2].motionVector = new Vector3(0, 0, 1.8f);

        // Jump
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        // From time 10, each of the three jump sets (3, 4, 5) can be cut into air attack 17 or 18.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
        // Jump 4 moves at +0.8 and jump 5 at -0.8 until time 20. Jump 3 gets no motion vector
        // here.
        fighter.animContainer.animSets[4].motionVector = new Vector3(0, 0, 0.8f);
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;

        // Walk
        fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
        // The walk sets loop, moving at +0.5 (set 6) or -0.5 (set 7) along z.
        fighter.animContainer.animSets[6].motionVector = new Vector3(0, 0, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[6].looping = true;
        fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector = new Vector3(0, 0, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;

        // Attacks
        fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;
        // Sets 9–12 are typed as high attacks and 13–16 as low attacks. Their hit and interrupt
        // data come later, from InitDavis_StandingAttacks and InitDavis_CrouchingAttacks.
        fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;
        fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;
        fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
        fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;
        // Air attacks 17 and 18 get zero interrupts and the eAir state. They also turn on
        // posFollowBase and usePosAnim, which no other set here uses.
        fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;
        fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[17].posFollowBase = true;
        fighter.animContainer.animSets[17].usePosAnim = true;
        fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;
        fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
        fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[18].posFollowBase = true;
        fighter.animContainer.animSets[18].usePosAnim = true;
        fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;

        // Block
        fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
        // All four block sets (19, 20, 22, 23) share the BlockLight sound. Sets 21 and 24 are not
        // configured here.
        fighter.animContainer.animSets[19].sound = "BlockLight";
        fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";
        fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";
        fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";

        // Hit
        fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
        // The hit sounds alternate: sets 25 and 27 get HitLight, 26 and 28 get HitHard.
        fighter.animContainer.animSets[25].sound = "HitLight";
        fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";
        fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";
        fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";

        // KO
        fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[29].sound = "HitKO";
        // The KO sets push back at -0.8 until 22. Their invincibleStart is 60, well after that
        // motion ends.
        fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[29].invincibleStart = 60;
        fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;
        fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[30].invincibleStart = 60;
        fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;
        fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
        // Set 31 is typed eHit with invincibleStart 0. It gets no sound, motion or standing state
        // here.
        fighter.animContainer.animSets[31].invincibleStart = 0.0f;

        // The specials are typed here. Their hit data comes from InitDavis_Specials, which this
        // method does not call.
        fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;

        // These two calls run after all types are assigned. They do not set animType, so the high
        // and low types given above stay in place.
        InitDavis_StandingAttacks(fighter);
        InitDavis_CrouchingAttacks(fighter);

        // The air attacks are finished here rather than in a separate method. They use 26, 20 and
        // 28 as results and point unblocked air hits at KO set 29.
        anim = fighter.animContainer.animSets[17];
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 28;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0.0f;
        // Set 17 deals 8 unblocked damage and set 18 deals 6. Both deal 0 when blocked and become
        // active at 4.
        anim.hitData.DamageUnBlocked = 8.0f;
        anim.hitData.AttackStart = 4.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        // Both air attacks use the KickPunch2 sound, while all ground attacks use KickPunch1.
        anim.sound = "KickPunch2";

        anim = fighter.animContainer.animSets[18];
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 28;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0.0f;
        anim.hitData.DamageUnBlocked = 6.0f;
        anim.hitData.AttackStart = 4.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        anim.sound = "KickPunch2";

    }
}
