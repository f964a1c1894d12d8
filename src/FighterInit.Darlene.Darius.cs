/*
 * Configures one fighter's moves as numbered animation sets in fighter.animContainer.animSets.
 * InitDarius_Anims loads the clips into indices 0 to 36 and applies playback tuning. The Init
 * methods that follow fill in movement, interrupt chains, hit data, sounds and energy costs, and
 * InitDarius_AITendencies gives the AI weighted choices for each distance band. The set index is
 * the key shared by all of them: hit data names reaction sets by index (a result of 25 plays the
 * HitHigh clip loaded at 25), interrupt lists name follow-up sets, and AI actions use the same
 * numbers. InitDarlene_ActionData calls InitDarlene_StandingAttacks and
 * InitDarlene_CrouchingAttacks before it sets the air attack data.
 */
using Microsoft.Xna.Framework;
using XyAnimSpace;
using XyObjectSpace;

public partial class FighterInit
{
    /// <summary>
    /// Sets interrupt chains, hit data, sounds and motion for the four low attack sets 13 to 16.
    /// InitDarlene_ActionData types these sets as eAttackLow, and they are loaded from the LowQuick
    /// and LowHard clips. Every set here is flagged crouching.
    /// </summary>
    public void InitDarlene_CrouchingAttacks(Fighter fighter)
    {
        XyBoneAnimKeySet anim;
        // anim is pointed at sets 13, 14, 15 and 16 in turn, and each block of writes below goes
        // through it until the next reassignment.
        anim = fighter.animContainer.animSets[13];
        // nbrInterruptAnims matches the six interrupAnims slots filled below. From interruptStart
        // 8.0 on, the quick low attack 13 can branch into the other three low attacks and into the
        // three specials 33 to 35.
        anim.interrupts.nbrInterruptAnims = 6;
        anim.interrupts.interruptStart = 8.0f;
        anim.interrupts.interrupAnims[0] = 14;
        anim.interrupts.interrupAnims[1] = 15;
        anim.interrupts.interrupAnims[2] = 16;
        anim.interrupts.interrupAnims[3] = 33;
        anim.interrupts.interrupAnims[4] = 34;
        anim.interrupts.interrupAnims[5] = 35;
        // Result fields name the reaction set the defender plays. A standing unblocked hit goes to
        // 25 (HitHigh with the HitLight sound) and a standing block goes to 19 (BlockHigh). The
        // crouching cases go to 27 and 22, which InitDarius_Anims marks as crouching.
        anim.hitData.ResultUnBlockedStanding = 25;
        anim.hitData.ResultBlockedStanding = 19;
        anim.hitData.ResultUnBlockedCrouching = 27;
        anim.hitData.ResultBlockedCrouching = 22;
        anim.hitData.ResultUnBlockedAir = 25;
        // A blocked hit deals 0 damage and an unblocked hit deals 5. The harder crouching attacks
        // below raise the unblocked damage to 8 and 12.
        anim.hitData.DamageBlocked = 0f;
        anim.hitData.DamageUnBlocked = 5f;
        // AttackStart is 2.0 for the punches 13 and 15 and 4.0 for the kicks 14 and 16.
        // AttackPart1 and AttackPart2 take bone indices from GetBone: the wrist and elbow of the
        // striking arm, or the ankle and shin of the kicking leg.
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        anim.sound = "KickPunch1";
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4f;
        // HitVector has only a negative z part. This is the same sign the backward jump, the
        // backward step and the knockdown sets use for their motionVector. The hard attacks 15 and
        // 16 use -0.3 instead of -0.2.
        anim.hitData.HitVector = new Vector3(0f, 0f, -0.2f);
        anim.UseAttackTrailOffset = false;

        // Set 14 chains into 11 and 12, the HighHardAttack1 and HighHardAttack2 clips, instead of
        // other low attacks. It can also chain into the three specials, starting a little later at
        // 10.0.
        anim = fighter.animContainer.animSets[14];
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
        anim.hitData.DamageBlocked = 0f;
        anim.hitData.DamageUnBlocked = 5f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        anim.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.standingState = XyAnimStandingState.eCrouching;
        // Positive z matches the forward jump and forward step sets. This kick therefore carries
        // the fighter forward at 0.6 from motionVectorStart 2.0 to motionVectorTimeEnd 15.0.
        anim.motionVector = new Vector3(0f, 0f, 0.6f);
        anim.motionVectorTimeEnd = 15.0f;
        anim.motionVectorStart = 2.0f;
        anim.endTimeDelay = 4f;
        anim.hitData.HitVector = new Vector3(0f, 0f, -0.2f);
        anim.UseAttackTrailOffset = false;

        anim = fighter.animContainer.animSets[15];
        // The hard low attacks can be interrupted only into the three specials.
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        // Harder hits route to the second copy of each reaction. These are 26 (HitHigh with the
        // HitHard sound), 20 and 23 (block copies with timeModifier 0.25 instead of 0.5), and 28
        // (HitLow with HitHard).
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 26;
        anim.hitData.DamageBlocked = 0f;
        anim.hitData.DamageUnBlocked = 8f;
        anim.hitData.AttackStart = 2.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        anim.sound = "KickPunch1";
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4f;
        anim.hitData.HitVector = new Vector3(0f, 0f, -0.3f);
        // Only the two hard low attacks get a timeModifier in this method; InitDarius_Anims gives
        // none to sets 13 to 16.
        anim.timeModifier = 0.9f;

        anim = fighter.animContainer.animSets[16];
        anim.interrupts.nbrInterruptAnims = 3;
        anim.interrupts.interruptStart = 10.0f;
        anim.interrupts.interrupAnims[0] = 33;
        anim.interrupts.interrupAnims[1] = 34;
        anim.interrupts.interrupAnims[2] = 35;
        // Every unblocked outcome of set 16 goes to 29. That is the HitFlyBack set with the HitKO
        // sound and a -0.8 z motion, and it chains to the get-up set 31. This kick therefore
        // knocks the defender down whether they stand, crouch or are airborne.
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0f;
        // At 12, this is the highest unblocked damage among the low attacks.
        anim.hitData.DamageUnBlocked = 12f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        anim.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        anim.sound = "KickPunch1";
        anim.hitData.AttackStart = 4.0f;
        anim.standingState = XyAnimStandingState.eCrouching;
        anim.endTimeDelay = 4f;
        anim.hitData.HitVector = new Vector3(0f, 0f, -0.3f);
        anim.timeModifier = 0.9f;
    }

    /// <summary>
    /// Types every animation set and sets its movement, interrupt and standing-state flags. It then
    /// calls the ground attack setup and finishes with hit data for the two air attacks 17 and 18.
    /// </summary>
    public void InitDarlene_ActionData(Fighter fighter)
    {
        // animSpeed is set once for the whole fighter, separate from each set's own timeModifier.
        fighter.animSpeed = 0.8f;

        //// ANIMSET 0 
        fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
        // The idle, run and step sets store -1 in nbrInterruptAnims. The air attacks use 0, and
        // the jumps and attacks use a positive count of filled interrupAnims slots.
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[0].allowSetFacing = true;

        //// ANIMSET 1
        fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

        //// ANIMSET 2
        fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        // The run moves at z 1.8, faster than the 0.5 of step set 6 and the 0.8 of the forward
        // jump.
        fighter.animContainer.animSets[2].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 1.8f);

        /// ANIMSET 4
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        // All three jumps (3 neutral, 4 forward, 5 backward) can be interrupted into the air
        // attacks 17 and 18 from 10.0. Only sets 4 and 5 get a motionVector, and it ends at 20.0.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[4].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 0.8f);
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;

        /// ANIMSET 5
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
        // The backward jump mirrors set 4 with a negative z.
        fighter.animContainer.animSets[5].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;

        //// ANIMSET 3
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;

        //// ANIMSET 6
        fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[6].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        // The two step sets are the only ones marked looping here. Like the idle sets 0 and 1,
        // they allow a facing change.
        fighter.animContainer.animSets[6].looping = true;

        //// ANIMSET 7
        fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;

        //// ANIMSET 9
        fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 11
        fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 10
        fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 12
        fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 13
        fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;

        //// ANIMSET 15
        fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;

        //// ANIMSET 14
        fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;

        //// ANIMSET 16
        fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;

        //// ANIMSET 17
        fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;
        // posFollowBase and usePosAnim are set only on the two air attacks. Both air attacks store
        // 0 interrupt anims and are flagged eAir, like the jumps they follow.
        fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[17].posFollowBase = true;
        fighter.animContainer.animSets[17].usePosAnim = true;
        fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;

        //// ANIMSET 18
        fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
        fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[18].posFollowBase = true;
        fighter.animContainer.animSets[18].usePosAnim = true;
        fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;

        //// ANIMSET 19
        fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
        // The block sets 19, 20, 22 and 23 all use the BlockLight sound. These are the sets that
        // the ResultBlocked fields of the attacks point to.
        fighter.animContainer.animSets[19].sound = "BlockLight";

        //// ANIMSET 20
        fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";

        //// ANIMSET 22
        fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";

        //// ANIMSET 23
        fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";

        //// ANIMSET 25
        fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
        // Hit sounds split by copy. Sets 25 and 27 are the light reactions and 26 and 28 the hard
        // ones, which matches the attacks that name them as results.
        fighter.animContainer.animSets[25].sound = "HitLight";

        //// ANIMSET 26
        fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";

        //// ANIMSET 27
        fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";

        //// ANIMSET 28
        fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";

        //// ANIMSET 29
        fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[29].sound = "HitKO";
        // The knockdown reactions 29 and 30 move back 0.8 until 22.0 and set invincibleStart to
        // 60.0. InitDarius_Anims chains both to set 31 through nextAnimSet.
        fighter.animContainer.animSets[29].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[29].invincibleStart = 60.0f;
        fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;

        //// ANIMSET 30
        fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[30].invincibleStart = 60.0f;
        fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;

        //// ANIMSET 31
        fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
        // The get-up set 31, reached after 29 or 30, has invincibleStart 0.0, so its invincibility
        // begins at its very start.
        fighter.animContainer.animSets[31].invincibleStart = 0.0f;

        //// ANIMSET 33
        fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 34
        fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;

        //// ANIMSET 35
        fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;

        
        // InitDarlene_CrouchingAttacks writes only to sets 13 to 16. The air attack hit data below
        // does not overlap with it.
        InitDarlene_StandingAttacks(fighter);
        InitDarlene_CrouchingAttacks(fighter);

        XyBoneAnimKeySet anim;
        // When an air attack is blocked by a standing defender, it sends them to 20. When it lands
        // unblocked on an airborne defender, it sends them to the knockdown set 29.
        anim = fighter.animContainer.animSets[17];
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 28;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0f;
        anim.hitData.DamageUnBlocked = 8f;
        anim.hitData.AttackStart = 4.0f;
        // Set 17 strikes with the left arm and set 18 with the right leg. Both become active at
        // 4.0 and use the KickPunch2 sound, as special 34 does.
        anim.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        anim.sound = "KickPunch2";

        anim = fighter.animContainer.animSets[18];
        anim.hitData.ResultUnBlockedStanding = 26;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 28;
        anim.hitData.ResultBlockedCrouching = 28;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0f;
        anim.hitData.DamageUnBlocked = 6f;
        anim.hitData.AttackStart = 4.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        anim.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        anim.sound = "KickPunch2";
    }

    /// <summary>
    /// Loads every clip for the fighter from the Darius_2 folder into fixed indices with
    /// LoadAnimSet(path, index, flag). It also applies tuning that the other methods don't repeat:
    /// timeModifier values, crouching flags, knockdown chaining, the ground roll and the attack
    /// trail colour.
    /// </summary>
    public void InitDarius_Anims(Fighter fighter)
    {
        //// idle anim ANIMSET 0
        fighter.LoadAnimSet("Content/Skinned/Darius_2/IdleStanding.xas", 0, true);

        //// idle anim ANIMSET 1
        fighter.LoadAnimSet("Content/Skinned/Darius_2/IdleCrouching.xas", 1, true);

        //// run anim animset 2
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Run.xas", 2, true);
        // timeModifier is a per-set factor. Here the run, the jumps and the roll use 1.5, the
        // steps 2.5, the block copies 0.5 and 0.25, the hit reactions 0.85 and the get-up 2.
        fighter.animContainer.animSets[2].timeModifier = 1.5f;

        //// Jump anim animset 3
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Jump.xas", 3, true);

        //// Jump backward anim animset 5
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Jump.xas", 5, true);

        // Jump forward anim animset 4
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Jump.xas", 4, true);

        // The same Jump.xas clip backs sets 3, 4 and 5. They differ only by the motionVector that
        // InitDarlene_ActionData gives to 4 and 5. Their tuning is applied only after all three
        // loads.
        fighter.animContainer.animSets[3].timeModifier = 1.5f;
        fighter.animContainer.animSets[5].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].timeModifier = 1.5f;

        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

        //// step animations animset 6
        fighter.LoadAnimSet("Content/Skinned/Darius_2/StepForward.xas", 6, true);

        //// step animations animset 7
        fighter.LoadAnimSet("Content/Skinned/Darius_2/StepBackward.xas", 7, true);
        // At 2.5, the steps have the highest timeModifier in this method.
        fighter.animContainer.animSets[6].timeModifier = 2.5f;
        fighter.animContainer.animSets[7].timeModifier = 2.5f;

        //// Special Roll and animation animset 8
        fighter.LoadAnimSet("Content/Skinned/Darius_2/GroundRoll.xas", 8, true);

        // The ground roll, set 8, is invincible from 0.0, skips collision and moves forward at z
        // 1.0 until 100.0. It costs 10 energy, the same as specials 33 and 34.
        fighter.animContainer.animSets[8].invincibleStart = 0.0f;
        fighter.animContainer.animSets[8].checkColl = false;
        fighter.animContainer.animSets[8].motionVector = new Vector3(0.0f, 0.0f, 1.0f);
        fighter.animContainer.animSets[8].timeModifier = 1.5f;

        fighter.animContainer.animSets[8].motionVectorTimeEnd = 100.0f;
        fighter.animContainer.animSets[8].energyCost = 10.0f;
        fighter.animContainer.animSets[8].endTimeDelay = 5f;


        //// High Quick Attack1 animset 9
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HighQuickAttack1.xas", 9, true);

        // High Quick Attack2 animset 10
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HighQuickAttack2.xas", 10, true);

            // High Hard Attack1 animset 11
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HighHardAttack1.xas", 11, true);

        // High Hard Attack2 animset 12
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HighHardAttack2.xas", 12, true);

        // Low Quick Attack1 animset 13
        fighter.LoadAnimSet("Content/Skinned/Darius_2/LowQuickAttack1.xas", 13, true);

        // Low Quick Attack2 animset 14
        fighter.LoadAnimSet("Content/Skinned/Darius_2/LowQuickAttack2.xas", 14, true);

        // Low Hard Attack1 animset 15
        fighter.LoadAnimSet("Content/Skinned/Darius_2/LowHardAttack1.xas", 15, true);

        // Low Hard Attack2 animset 16
        fighter.LoadAnimSet("Content/Skinned/Darius_2/LowHardAttack2.xas", 16, true);

        // The air attacks
        // Air Quick Attack1 animset 17
        fighter.LoadAnimSet("Content/Skinned/Darius_2/AirQuickAttack1.xas", 17, true);

        // Air Quick Attack2 animset 18
        fighter.LoadAnimSet("Content/Skinned/Darius_2/AirQuickAttack2.xas", 18, true);


        //// Blocking; animset 19 & 20
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockHigh.xas", 19, true);
        // Sets 19 and 20 load the same BlockHigh clip and differ only in timeModifier (0.5 versus
        // 0.25). Each attack picks one of them by index in its ResultBlockedStanding field.
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockHigh.xas", 20, true);

        fighter.animContainer.animSets[19].timeModifier = 0.5f;
        fighter.animContainer.animSets[20].timeModifier = 0.25f;

        //// Blocking; animset 22 & 23
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockLow.xas", 22, true);
        // The low block copies 22 and 23 follow the same pattern as 19 and 20, and are also
        // flagged crouching.
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockLow.xas", 23, true);

        // Sets 22, 23, 27 and 28 are the ones the attacks' hit data names for crouching defenders,
        // and they are the sets marked crouching here.
        fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[22].timeModifier = 0.5f;
        fighter.animContainer.animSets[23].timeModifier = 0.25f;
        

        //// Hit high; animset 25 & 26
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitHigh.xas", 25, true);
        // Sets 25 and 26 share the HitHigh clip. InitDarlene_ActionData gives them the HitLight
        // and HitHard sounds.
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitHigh.xas", 26, true);

        fighter.animContainer.animSets[25].timeModifier = 0.85f;
        fighter.animContainer.animSets[26].timeModifier = 0.85f;

        //// Hit low; animset 27 & 28
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitLow.xas", 27, true);
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitLow.xas", 28, true);

        fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;

        fighter.animContainer.animSets[27].timeModifier = 0.85f;
        fighter.animContainer.animSets[28].timeModifier = 0.85f;

        //// fall to the floor and get up animations
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitFlyBack.xas", 29, false);
        // The knockdown and get-up sets are the only loads here with false as the last argument.
        // nextAnimSet sends both 29 and 30 on to the get-up set 31.
        fighter.animContainer.animSets[29].nextAnimSet = 31;

        
        fighter.LoadAnimSet("Content/Skinned/Darius_2/HitFlyUp.xas", 30, false);
        fighter.animContainer.animSets[30].nextAnimSet = 31;

        fighter.LoadAnimSet("Content/Skinned/Darius_2/GetupFromFaceUp.xas", 31, false);
        fighter.animContainer.animSets[31].timeModifier = 2f;

        //// falling KO
        fighter.LoadAnimSet("Content/Skinned/Darius_2/KO.xas", 32, true);

        //// Special attacks
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Special1.xas", 33, true);
        // Specials 33 and 35 share Special1.xas, and 34 uses Special2.xas. InitDarius_Specials
        // tells them apart by energy cost, damage, hit count and slow time.
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Special1.xas", 35, true);
        fighter.LoadAnimSet("Content/Skinned/Darius_2/Special2.xas", 34, true);

        //// slash attack
        fighter.LoadAnimSet("Content/Skinned/Darius_2/WindMill.xas", 36, true);
        // Set 36 is typed eMotion and given a sound here. It appears in the far-range AI weights.
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[36].sound = "Hit2";

        //// Standing Up Blocking; animset 21 
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockHigh.xas", 21, true);

        //// Low Blocking; animset 24 
        fighter.LoadAnimSet("Content/Skinned/Darius_2/BlockLow.xas", 24, true);

        //// Init attack trail color
        fighter.AttackTrailColor = new Vector4(0.98f, 0.0f, 0.0f, 1.0f);
    }

    /// <summary>
    /// Loads a static model through DariusProj, then sets the cost, hit data and timing for the
    /// three specials 33 to 35.
    /// </summary>
    public void InitDarius_Specials(Fighter fighter)
    {

        DariusProj.LoadStatic("Content/Static/BBall.xto");

        XyBoneAnimKeySet anim;
        anim = fighter.animContainer.animSets[33];
        // Special 33 has no interrupts and deals 20 unblocked and 2 blocked. It is the only set in
        // this file that sends airborne defenders to 30 (HitFlyUp) instead of 29.
        anim.interrupts.nbrInterruptAnims = 0;
        anim.energyCost = 10f;
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 30;
        anim.hitData.DamageBlocked = 2f;
        anim.hitData.DamageUnBlocked = 20f;
        anim.hitData.AttackScale = false;
        // AttackPart1 and AttackPart2 are -1 here instead of a GetBone index, as on set 35.
        // AttackScale is false here and true on 35.
        anim.hitData.AttackPart1 = -1;
        anim.hitData.AttackPart2 = -1;
        anim.sound = "KickPunch1";
        anim.endTimeDelay = 5f;

        anim = fighter.animContainer.animSets[34];
        // Special 34 allows up to 2 hits with HitDelay 0.05, while 35 allows 3 hits with HitDelay
        // 0.95. Its blocked and unblocked damage of 1 and 4 are per-set values like those on the
        // other attacks.
        anim.hitData.MaxHits = 2;
        anim.hitData.HitDelay = 0.05f;
        anim.hitData.DamageBlocked = 1f;
        anim.hitData.DamageUnBlocked = 4f;
        anim.energyCost = 10f;
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.AttackStart = 4.0f;
        anim.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        anim.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        anim.sound = "KickPunch2";
        anim.motionVector = new Vector3(0f, 0f, 0.25f);
        // Special 34 is invincible from 0.0 to 12.0 and moves forward at 0.25 until 6.0.
        // slowTimeOnHit is switched off for it.
        anim.invincibleStart = 0.0f;
        anim.invincibleEnd = 12.0f;
        anim.motionVectorTimeEnd = 6.0f;
        anim.slowTimeOnHit = false;
        anim.endTimeDelay = 5f;

        anim = fighter.animContainer.animSets[35];
        // At 30 energy, set 35 costs three times as much as the roll or the other two specials.
        anim.energyCost = 30f;
        anim.hitData.ResultUnBlockedStanding = 29;
        anim.hitData.ResultBlockedStanding = 20;
        anim.hitData.ResultUnBlockedCrouching = 29;
        anim.hitData.ResultBlockedCrouching = 23;
        anim.hitData.ResultUnBlockedAir = 29;
        anim.hitData.DamageBlocked = 0.5f;
        anim.hitData.DamageUnBlocked = 6f;
        anim.hitData.MaxHits = 3;
        anim.hitData.HitDelay = 0.95f;
        anim.hitData.AttackScale = true;
        anim.hitData.AttackPart1 = -1;
        anim.hitData.AttackPart2 = -1;
        anim.sound = "KickPunch1";
        // Special 35 slows time as soon as it starts, with slowTime 0.01 for a slowTimeLength of
        // 0.5.
        anim.setSlowTimeAtStart = true;
        anim.slowTime = 0.01f;
        anim.slowTimeLength = 0.5f;
        anim.endTimeDelay = 5f;
    }

    /// <summary>
    /// Builds the AI's weighted action choices for three distance bands. Actions are indexed by the
    /// same animation set numbers used above.
    /// </summary>
    public void InitDarius_AITendencies(Fighter fighter)
    {
        // count is passed by ref into every SetDicisionRange call of a band, and its final value
        // becomes that band's OverallRange. It is reset to 0 before each band so the bands stay
        // independent.
        int count = 0;
        // AirCounter names set 33, the special whose unblocked air result is the HitFlyUp set 30.
        fighter.AIControl.AirCounter = 33;

        //// far range tendencies
        /// special attack
        fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(2, ref count);
        // In the far band the four specials and the roll weigh 2 each and the run weighs 10. That
        // makes a total of 20, with half of it on running.
        fighter.AIControl.Tendency.FarTendencies.Actions[34].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.FarTendencies.Actions[35].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref count);

        // The run, set 2, weighs 10 in the far and mid bands but only 5 at close range.
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref count);

        fighter.AIControl.Tendency.FarTendencies.OverallRange = count;

        //// Mid range tendencies
        count = 0;
        /// special attack
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(1, ref count);
        // The mid band adds the forward step (6) and the forward jump (4). Its weights are 1, 2,
        // 2, 1, 2, 6 and 10, which sum to 24.
        fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref count);

        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref count);

        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref count);

        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref count);

        fighter.AIControl.Tendency.MidTendencies.OverallRange = count;

        //// Close Tendancies
        count = 0;
        /// special attack
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref count);

        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(2, ref count);
        // The close band is the only one that weights the ground attacks 9 to 16. The first high
        // and low quick attacks, 9 and 13, weigh 10, double the others.
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref count);

        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref count);

        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref count);
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref count);
        // The close band's weights sum to 73, including 2 each for both steps and all three jumps.
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref count);

        // OverallRange is assigned after the band's last call, because count is only final at that
        // point.
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = count;

    }
}
