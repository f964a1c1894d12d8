/*
 * Fills in one fighter's animation table: entries of fighter.animContainer.animSets are fetched by
 * index, and each has its type, movement, interrupt list, hit outcomes, damage, attacking bones
 * and sound written in place. InitLee_ActionData is the entry point. It gives the idle, motion,
 * jump, attack, block and hit entries their types, then calls InitLee_StandingAttacks and
 * InitLee_CrouchingAttacks, then adds hit data to the two air attacks. An attack's Result fields
 * and interrupt lists hold indices into this same table, so they name the block or hit entry a
 * target plays and the entries that may follow the attack.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using XyAnimSpace;

public partial class FighterInit
{
    /// <summary>
    /// Sets up the four crouching attacks as a chain. Low Kick 1 may be followed by Low Kick 2, the
    /// footscrape or Low Kick 5, as well as three standing attacks. The other three crouching
    /// attacks list only standing attacks, so within these lists a crouching string holds at most
    /// two crouching moves.
    /// </summary>
    public void InitLee_CrouchingAttacks(Fighter fighter)
        {
            //---------------------------------------------
            // Low Attack - Kick 1
            XyBoneAnimKeySet set = fighter.animContainer.animSets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick1HitLevel1];

            // Interrupts
            set.interrupts.nbrInterruptAnims = 6;
            // Low Kick 1 uses interruptStart 8, while the other three crouching attacks use 10.
            set.interrupts.interruptStart = 8;
            set.interrupts.interrupAnims[0] = (int)Fighter.CrouchingAttacks.CrouchingAttackLowKick2HitLevel1;  // Queue low kick
            set.interrupts.interrupAnims[1] = (int)Fighter.CrouchingAttacks.CrouchingAttackLowFootscrapeHitLevel1;  // Queue low footscrape
            set.interrupts.interrupAnims[2] = (int)Fighter.CrouchingAttacks.CrouchingAttackLowKick5HitLevel1;  // Queue low kick
            set.interrupts.interrupAnims[3] = (int)Fighter.StandingAttacks.StandingAttackHighKick1HitLevel1;  // Queue high kick
            set.interrupts.interrupAnims[4] = (int)Fighter.StandingAttacks.StandingAttackHighPunch1Level1;  // Queue high punch
            set.interrupts.interrupAnims[5] = (int)Fighter.StandingAttacks.StandingAttackHighElbowLevel1;  // Queue high elbow

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighPunchLightLevel1;
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighPunchLightLevel1;
            // Against a crouching target the outcome depends on blocking: unblocked plays
            // HitLowKickLightLevel1, a HitLight hit entry, and blocked plays
            // HitBlockHighMidPunchLightLevel1, one of the four BlockLight block entries.
            set.hitData.ResultUnBlockedCrouching = (int)Fighter.Hits.HitLowKickLightLevel1;
            set.hitData.ResultBlockedCrouching = (int)Fighter.Hits.HitBlockHighMidPunchLightLevel1;
            set.hitData.ResultUnBlockedAir = (int)Fighter.Hits.HitHighPunchLightLevel1;
            // A blocked Low Kick 1 deals 0 and an unblocked one deals 5, so blocking changes both
            // the reaction entry and the damage.
            set.hitData.DamageBlocked = 0f;
            set.hitData.DamageUnBlocked = 5f;
            set.hitData.AttackStart = 2;
            // The attacking parts are bones fetched by name through GetBone, so each string must
            // match a name that GetBone resolves for this fighter.
            set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");

            // Misc
            set.sound = "KickPunch1";
            set.standingState = XyAnimStandingState.eCrouching;
            set.endTimeDelay = 4f;
            // HitVector points along -Z; the footscrape and Low Kick 5 use -0.3 instead of the
            // -0.2 given to the two plain kicks.
            set.hitData.HitVector = new Vector3(0, 0, -0.2f);
            set.UseAttackTrailOffset = false;
            

            //---------------------------------------------
            // Low Attack - Kick 2
            set = fighter.animContainer.animSets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick2HitLevel1];

            // Interrupts
            set.interrupts.nbrInterruptAnims = 5;
            set.interrupts.interruptStart = 10;
            set.interrupts.interrupAnims[0] = (int)Fighter.StandingAttacks.StandingAttackHighPunch2Level1;  // Queue high punch
            set.interrupts.interrupAnims[1] = (int)Fighter.StandingAttacks.StandingAttackHighKneeLevel1;  // Queue high knee
            set.interrupts.interrupAnims[2] = (int)Fighter.StandingAttacks.StandingAttackHighKick1HitLevel1;  // Queue high kick
            set.interrupts.interrupAnims[3] = (int)Fighter.StandingAttacks.StandingAttackHighPunch1Level1;  // Queue high punch
            set.interrupts.interrupAnims[4] = (int)Fighter.StandingAttacks.StandingAttackHighElbowLevel1;  // Queue high elbow

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighPunchLightLevel1;        
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighPunchLightLevel1;     
            set.hitData.ResultUnBlockedCrouching = (int)Fighter.Hits.HitLowKickLightLevel1;   
            set.hitData.ResultBlockedCrouching = (int)Fighter.Hits.HitBlockHighMidPunchLightLevel1;
            set.hitData.ResultUnBlockedAir = (int)Fighter.Hits.HitHighPunchLightLevel1; 
            set.hitData.DamageBlocked = 0f;
            set.hitData.DamageUnBlocked = 5f;
            set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");

            // Misc
            set.sound = "KickPunch1";
            set.hitData.AttackStart = 4;
            set.standingState = XyAnimStandingState.eCrouching;
            // Kick 2 is the only crouching attack here with a motionVector: +0.6 on Z from
            // motionVectorStart 2 to motionVectorTimeEnd 15, the same sign as the forward walk's
            // +0.5 in InitLee_ActionData.
            set.motionVector = new Vector3(0, 0, 0.6f);
            set.motionVectorTimeEnd = 15;
            set.motionVectorStart = 2;
            set.endTimeDelay = 4f;
            set.hitData.HitVector = new Vector3(0, 0, -0.2f);
            set.UseAttackTrailOffset = false;
            

            //---------------------------------------------
            // Low Footscrape
            set = fighter.animContainer.animSets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowFootscrapeHitLevel1];

            // Interrupts
            set.interrupts.nbrInterruptAnims = 3;
            set.interrupts.interruptStart = 10;
            set.interrupts.interrupAnims[0] = (int)Fighter.StandingAttacks.StandingAttackHighKick1HitLevel1;  // Queue high kick
            set.interrupts.interrupAnims[1] = (int)Fighter.StandingAttacks.StandingAttackHighPunch1Level1;  // Queue high punch
            set.interrupts.interrupAnims[2] = (int)Fighter.StandingAttacks.StandingAttackHighElbowLevel1; // Queue high elbow

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighKickLightLevel1;
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighKickLightLevel1;
            // The literal 28 is the entry InitLee_ActionData sets up at sets[28] as an eHit with
            // the HitHard sound, so a crouching target struck unblocked by the footscrape plays
            // it.
            set.hitData.ResultUnBlockedCrouching = 28;
            set.hitData.ResultBlockedCrouching = (int)Fighter.Hits.HitBlockMidKickLightLevel1;
            set.hitData.ResultUnBlockedAir = (int)Fighter.Hits.HitHighKickLightLevel1;
            set.hitData.DamageBlocked = 0f;
            // The footscrape deals 8 unblocked, the most of the four crouching attacks, whose
            // other values are 5, 5 and 6.
            set.hitData.DamageUnBlocked = 8f;
            set.hitData.AttackStart = 2;
            set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");

            // Misc
            set.sound = "KickPunch1";
            set.standingState = XyAnimStandingState.eCrouching;
            set.endTimeDelay = 4f;
            set.hitData.HitVector = new Vector3(0, 0, -0.3f);
            // Only the footscrape and Low Kick 5 set timeModifier, both to 0.9.
            set.timeModifier = 0.9f;
            

            //---------------------------------------------
            // Low Kick 5 - Two Hits
            set = fighter.animContainer.animSets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick5HitLevel1];

            // Interrupts
            set.interrupts.nbrInterruptAnims = 3;
            set.interrupts.interruptStart = 10;
            set.interrupts.interrupAnims[0] = (int)Fighter.StandingAttacks.StandingAttackHighKick1HitLevel1;  // Queue high kick
            set.interrupts.interrupAnims[1] = (int)Fighter.StandingAttacks.StandingAttackHighPunch1Level1;  // Queue high punch
            set.interrupts.interrupAnims[2] = (int)Fighter.StandingAttacks.StandingAttackHighElbowLevel1; // Queue high elbow

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighKickLightLevel1;
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighKickLightLevel1;
            set.hitData.ResultUnBlockedCrouching = 28;
            set.hitData.ResultBlockedCrouching = (int)Fighter.Hits.HitBlockMidKickLightLevel1;
            // The literal 29 is the first entry listed under knock outs in InitLee_ActionData,
            // with -0.8 Z motion until 22 and invincibleStart 60. An airborne target hit unblocked
            // by Low Kick 5 gets that result, whereas the footscrape gives HitHighKickLightLevel1
            // in the air.
            set.hitData.ResultUnBlockedAir = 29;
            set.hitData.DamageBlocked = 0f;
            set.hitData.DamageUnBlocked = 6f;
            set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");

            // Misc
            set.sound = "KickPunch1";
            // Among the four crouching attacks only this one sets MaxHits and HitDelay, in line
            // with its two-hit heading.
            set.hitData.MaxHits = 2;
            set.hitData.HitDelay = 0.35f;
            set.hitData.AttackStart = 4;
            set.standingState = XyAnimStandingState.eCrouching;
            set.endTimeDelay = 4f;
            set.hitData.HitVector = new Vector3(0, 0, -0.3f);
            set.timeModifier = 0.9f;
        }

    /// <summary>
    /// Builds the whole action table for this fighter. It writes base data for idle, movement,
    /// jumps, attack types, blocks and hits, calls the two attack initialisers, and then fills the
    /// air attacks' hit data. Each step overwrites only the fields it names on the shared set
    /// objects.
    /// </summary>
    public void InitLee_ActionData(Fighter fighter)
        {
            // animSpeed is set on the fighter itself, not per entry.
            fighter.animSpeed = 0.8f;

            // The attack initialisers read this same table, so writes here and in them land on the
            // same entries.
            var sets = fighter.animContainer.animSets;

            //---------------------------------------------
            // Idle
            XyBoneAnimKeySet set = sets[0];
            set.animType = XyAnimType.eIdle;
            // nbrInterruptAnims takes three kinds of value in this method: -1 for idle, dash and
            // walk, 2 for the jumps, and 0 for the air attacks.
            set.interrupts.nbrInterruptAnims = -1;
            set.allowSetFacing = true;

            // Crouching idle
            set = sets[1];
            set.animType = XyAnimType.eIdle;
            set.interrupts.nbrInterruptAnims = -1;
            // allowSetFacing is set only on the two idle entries and the two walk entries.
            set.allowSetFacing = true;
            set.standingState = XyAnimStandingState.eCrouching;

            // Dash
            set = sets[2];
            set.animType = XyAnimType.eMotion;
            set.interrupts.nbrInterruptAnims = -1;
            // The dash moves +1.8 on Z, more than three times the walk's 0.5, and sets no
            // motionVectorTimeEnd or looping.
            set.motionVector = new Vector3(0, 0, 1.8f);

            //---------------------------------------------
            // Jump forward
            set = sets[4];
            set.animType = XyAnimType.eJump;
            set.interrupts.nbrInterruptAnims = 2;
            set.interrupts.interruptStart = 10;
            // Entries 17 and 18 are the two air attacks configured below, so each jump lists both
            // air attacks as its follow-ups, starting from interruptStart 10.
            set.interrupts.interrupAnims[0] = 17;
            set.interrupts.interrupAnims[1] = 18;
            set.motionVector = new Vector3(0, 0, 0.8f);
            // Forward and backward jumps differ only in the sign of the 0.8 Z motion; both end
            // their motion at 20.
            set.motionVectorTimeEnd = 20;
            set.standingState = XyAnimStandingState.eAir;

            // Jump backward
            set = sets[5];
            set.animType = XyAnimType.eJump;
            set.interrupts.nbrInterruptAnims = 2;
            set.interrupts.interruptStart = 10;
            set.interrupts.interrupAnims[0] = 17;
            set.interrupts.interrupAnims[1] = 18;
            set.motionVector = new Vector3(0, 0, -0.8f);
            set.motionVectorTimeEnd = 20;
            set.standingState = XyAnimStandingState.eAir;

            // Jump up
            set = sets[3];
            // Jump up sets no motionVector here, unlike the forward and backward jumps.
            set.animType = XyAnimType.eJump;
            set.interrupts.nbrInterruptAnims = 2;
            set.interrupts.interruptStart = 10;
            set.interrupts.interrupAnims[0] = 17;
            set.interrupts.interrupAnims[1] = 18;
            set.standingState = XyAnimStandingState.eAir;

            //---------------------------------------------
            // Walk forward
            set = sets[6];
            set.animType = XyAnimType.eMotion;
            set.motionVector = new Vector3(0, 0, 0.5f);
            set.allowSetFacing = true;
            set.interrupts.nbrInterruptAnims = -1;
            // looping is set only on the two walk entries.
            set.looping = true;

            // Walk backward
            set = sets[7];
            set.animType = XyAnimType.eMotion;
            set.motionVector = new Vector3(0, 0, -0.5f);
            set.allowSetFacing = true;
            set.interrupts.nbrInterruptAnims = -1;
            set.looping = true;

            //---------------------------------------------
            // Standing attacks
            sets[9].animType = XyAnimType.eAttackHigh;
            sets[(int)Fighter.StandingAttacks.StandingAttackHighPunch2Level1].animType = XyAnimType.eAttackHigh;
            sets[10].animType = XyAnimType.eAttackHigh;
            sets[(int)Fighter.StandingAttacks.StandingAttackHighKneeLevel1].animType = XyAnimType.eAttackHigh;

            // Crouching attacks
            sets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick1HitLevel1].animType = XyAnimType.eAttackLow;
            sets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowFootscrapeHitLevel1].animType = XyAnimType.eAttackLow;
            sets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick2HitLevel1].animType = XyAnimType.eAttackLow;
            sets[(int)Fighter.CrouchingAttacks.CrouchingAttackLowKick5HitLevel1].animType = XyAnimType.eAttackLow;

            // Air attacks
            set = sets[17];
            set.animType = XyAnimType.eAttackAir;
            set.interrupts.nbrInterruptAnims = 0;
            // Both air attack entries get the same flags here; they differ only in the hit data
            // added after the attack initialisers run.
            set.posFollowBase = true;
            set.usePosAnim = true;
            set.standingState = XyAnimStandingState.eAir;

            set = sets[18];
            set.animType = XyAnimType.eAttackAir;
            set.interrupts.nbrInterruptAnims = 0;
            set.posFollowBase = true;
            set.usePosAnim = true;
            set.standingState = XyAnimStandingState.eAir;

            //---------------------------------------------
            // Blocks
            set = sets[(int)Fighter.Hits.HitBlockHighPunchLightLevel1];
            set.animType = XyAnimType.eBlock;
            set.sound = "BlockLight";

            set = sets[(int)Fighter.Hits.HitBlockHighKickLightLevel1];
            set.animType = XyAnimType.eBlock;
            set.sound = "BlockLight";

            set = sets[(int)Fighter.Hits.HitBlockHighMidPunchLightLevel1];
            set.animType = XyAnimType.eBlock;
            set.sound = "BlockLight";

            set = sets[(int)Fighter.Hits.HitBlockMidKickLightLevel1];
            set.animType = XyAnimType.eBlock;
            set.sound = "BlockLight";

            //---------------------------------------------
            // Hits
            set = sets[(int)Fighter.Hits.HitHighPunchLightLevel1];
            set.animType = XyAnimType.eHit;
            set.sound = "HitLight";

            // Sounds are assigned per entry: HitHighKickLightLevel1 plays HitHard, while the high
            // punch and low kick hits play HitLight.
            set = sets[(int)Fighter.Hits.HitHighKickLightLevel1];
            set.animType = XyAnimType.eHit;
            set.sound = "HitHard";

            set = sets[(int)Fighter.Hits.HitLowKickLightLevel1];
            set.animType = XyAnimType.eHit;
            set.sound = "HitLight";

            set = sets[28];
            set.animType = XyAnimType.eHit;
            set.sound = "HitHard";

            // Knock outs
            set = sets[29];
            set.animType = XyAnimType.eHit;
            set.sound = "HitKO";
            set.motionVector = new Vector3(0, 0, -0.8f);
            set.motionVectorTimeEnd = 22;
            // Entries 29 and 30 share identical settings, with backward motion until 22 and
            // invincibleStart 60; entry 31 sets only its type and invincibleStart 0.
            set.invincibleStart = 60;
            set.standingState = XyAnimStandingState.eStanding;

            set = sets[30];
            set.animType = XyAnimType.eHit;
            set.sound = "HitKO";
            set.motionVector = new Vector3(0, 0, -0.8f);
            set.motionVectorTimeEnd = 22;
            set.invincibleStart = 60;
            set.standingState = XyAnimStandingState.eStanding;

            set = sets[31];
            set.animType = XyAnimType.eHit;
            set.invincibleStart = 0;

            //---------------------------------------------
            // Queued standing attacks
            sets[(int)Fighter.StandingAttacks.StandingAttackHighKick1HitLevel1].animType = XyAnimType.eAttackHigh;
            sets[(int)Fighter.StandingAttacks.StandingAttackHighPunch1Level1].animType = XyAnimType.eAttackHigh;
            sets[(int)Fighter.StandingAttacks.StandingAttackHighElbowLevel1].animType = XyAnimType.eAttackHigh;

            // The initialisers run after all types are assigned, and the air hit data is written
            // after them. InitLee_CrouchingAttacks touches neither animType nor entries 17 and 18,
            // so moving it relative to those steps would not change its result.
            InitLee_StandingAttacks(fighter);
            InitLee_CrouchingAttacks(fighter);

            //---------------------------------------------
            // Air Attack 1
            set = sets[17];

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighKickLightLevel1;
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighKickLightLevel1;
            set.hitData.ResultUnBlockedCrouching = 28;
            // Air Attack 1 gives the same entry, 28, to a crouching target whether or not it
            // blocks; only the damage differs, 0 against 8.
            set.hitData.ResultBlockedCrouching = 28;
            set.hitData.ResultUnBlockedAir = 29;
            set.hitData.DamageBlocked = 0f;
            set.hitData.DamageUnBlocked = 8f;
            set.hitData.AttackStart = 2;
            set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");

            // Misc
            set.sound = "KickPunch2";

            //---------------------------------------------
            // Air Attack 2
            set = sets[18];

            // HitData
            set.hitData.ResultUnBlockedStanding = (int)Fighter.Hits.HitHighKickLightLevel1;
            set.hitData.ResultBlockedStanding = (int)Fighter.Hits.HitBlockHighKickLightLevel1;
            set.hitData.ResultUnBlockedCrouching = 28;
            set.hitData.ResultBlockedCrouching = 28;
            set.hitData.ResultUnBlockedAir = 29;
            set.hitData.DamageBlocked = 0f;
            set.hitData.DamageUnBlocked = 6f;
            // Air Attack 2 uses AttackStart 0, against 2 for Air Attack 1, and takes 6 unblocked
            // damage instead of 8.
            set.hitData.AttackStart = 0;
            // Both attacking parts here are ankles; assigning AttackPart2 before AttackPart1 has
            // no effect on the result.
            set.hitData.AttackPart2 = fighter.GetBone("Right_Ankle");
            set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");

            // Misc
            set.sound = "KickPunch2";
        }
}
