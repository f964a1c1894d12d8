/*
 * Configures two fighter characters on the FighterInit partial class by writing fields on the
 * Fighter passed in; no method returns a value. Carla's action table is filled by raw numeric slot
 * in animContainer.animSets. Lee's methods load animation clips into FighterActionID slots, then
 * tune their playback and movement, attach hit data to attacks and specials, and weight the AI's
 * choice of action for far, mid and close distance bands. InitLee_StandingAttacks and
 * InitLee_Specials edit the same slots that InitLee_Anims loads clips into. The hitData Result
 * fields name slot numbers that match the hit and block entries in Carla's table.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using XyAnimSpace;
using XyObjectSpace;

  //**********************************************************************
  public partial class FighterInit
  {
    //********************************************************************
    public void InitCarla_ActionData( Fighter fighter )
    {
      // A fighter-wide speed, set once before any set is touched. The Lee methods scale individual
      // sets through timeModifier instead.
      fighter.animSpeed = 0.8f;

      // Idle standing
      fighter.animContainer.animSets[ 0 ].animType  = XyAnimType.eIdle;
      // Carla's slots are plain indices with no FighterActionID names. The idle, run and step sets
      // get an interrupt count of -1, the jump sets get an explicit two-entry list, and the two
      // air attacks get 0.
      fighter.animContainer.animSets[ 0 ].interrupts.nbrInterruptAnims = -1;
      fighter.animContainer.animSets[ 0 ].allowSetFacing = true;

      // Idle crouching
      fighter.animContainer.animSets[ 1 ].animType = XyAnimType.eIdle;
      fighter.animContainer.animSets[ 1 ].interrupts.nbrInterruptAnims = -1;
      fighter.animContainer.animSets[ 1 ].allowSetFacing = true;
      // Differs from slot 0 only in its standing state.
      fighter.animContainer.animSets[ 1 ].standingState = XyAnimStandingState.eCrouching;

      // Run
      fighter.animContainer.animSets[ 2 ].animType  = XyAnimType.eMotion;
      fighter.animContainer.animSets[ 2 ].interrupts.nbrInterruptAnims = -1;
      // Run moves along positive z at 1.8, faster than the steps (0.5) and the forward jump (0.8).
      // No motionVectorTimeEnd is set for it.
      fighter.animContainer.animSets[ 2 ].motionVector = new Vector3( 0.0f, 0.0f, 1.8f );

      // Jump
      fighter.animContainer.animSets[ 4 ].animType  = XyAnimType.eJump;
      // Jump slots 3, 4 and 5 share this interrupt setup: two follow-ups allowed from time 10,
      // slots 17 and 18. Those two are set up below as air attacks with standing state eAir, and
      // they get an interrupt count of 0 themselves.
      fighter.animContainer.animSets[ 4 ].interrupts.nbrInterruptAnims = 2;
      fighter.animContainer.animSets[ 4 ].interrupts.interruptStart = 10;
      fighter.animContainer.animSets[ 4 ].interrupts.interrupAnims[ 0 ] = 17;
      fighter.animContainer.animSets[ 4 ].interrupts.interrupAnims[ 1 ] = 18;
      // Slot 4 drifts forward (+0.8 z) until time 20 and slot 5 mirrors it backward (-0.8 z). Slot
      // 3 sets no motion vector.
      fighter.animContainer.animSets[ 4 ].motionVector = new Vector3( 0.0f, 0.0f, 0.8f );
      fighter.animContainer.animSets[ 4 ].motionVectorTimeEnd = 20;
      fighter.animContainer.animSets[ 4 ].standingState = XyAnimStandingState.eAir;

      // Jump
      fighter.animContainer.animSets[ 5 ].animType  = XyAnimType.eJump;
      fighter.animContainer.animSets[ 5 ].interrupts.nbrInterruptAnims = 2;
      fighter.animContainer.animSets[ 5 ].interrupts.interruptStart = 10;
      fighter.animContainer.animSets[ 5 ].interrupts.interrupAnims[ 0 ] = 17;
      fighter.animContainer.animSets[ 5 ].interrupts.interrupAnims[ 1 ] = 18;
      fighter.animContainer.animSets[ 5 ].motionVector = new Vector3( 0.0f, 0.0f, -0.8f );
      fighter.animContainer.animSets[ 5 ].motionVectorTimeEnd = 20;
      fighter.animContainer.animSets[ 5 ].standingState = XyAnimStandingState.eAir;

      // Jump
      fighter.animContainer.animSets[ 3 ].animType  = XyAnimType.eJump;
      fighter.animContainer.animSets[ 3 ].interrupts.nbrInterruptAnims = 2;
      fighter.animContainer.animSets[ 3 ].interrupts.interruptStart = 10;
      fighter.animContainer.animSets[ 3 ].interrupts.interrupAnims[ 0 ] = 17;
      fighter.animContainer.animSets[ 3 ].interrupts.interrupAnims[ 1 ] = 18;
      fighter.animContainer.animSets[ 3 ].standingState = XyAnimStandingState.eAir;

      // Step forward and Back
      fighter.animContainer.animSets[ 6 ].animType  = XyAnimType.eMotion;
      // The step sets 6 and 7 mirror each other in z (+0.5 and -0.5). Both loop and both allow the
      // facing to be set.
      fighter.animContainer.animSets[ 6 ].motionVector = new Vector3( 0.0f, 0.0f, 0.5f );
      fighter.animContainer.animSets[ 6 ].allowSetFacing = true;
      fighter.animContainer.animSets[ 6 ].interrupts.nbrInterruptAnims = -1;
      fighter.animContainer.animSets[ 6 ].looping = true;

      // Step forward and Back
      fighter.animContainer.animSets[ 7 ].animType  = XyAnimType.eMotion;
      fighter.animContainer.animSets[ 7 ].motionVector = new Vector3( 0.0f, 0.0f, -0.5f );
      fighter.animContainer.animSets[ 7 ].allowSetFacing = true;
      fighter.animContainer.animSets[ 7 ].interrupts.nbrInterruptAnims = -1;
      fighter.animContainer.animSets[ 7 ].looping = true;

      // Attacks
      fighter.animContainer.animSets[ 9 ].animType  = XyAnimType.eAttackHigh;
      // Slots 9 to 16 only receive an attack type here and are written out of order (9, 11, 10,
      // 12…). This method writes no hit data for them; any comes from the two helper calls below.
      fighter.animContainer.animSets[ 11 ].animType = XyAnimType.eAttackHigh;
      fighter.animContainer.animSets[ 10 ].animType = XyAnimType.eAttackHigh;
      fighter.animContainer.animSets[ 12 ].animType = XyAnimType.eAttackHigh;
      fighter.animContainer.animSets[ 13 ].animType = XyAnimType.eAttackLow;
      fighter.animContainer.animSets[ 15 ].animType = XyAnimType.eAttackLow;
      fighter.animContainer.animSets[ 14 ].animType = XyAnimType.eAttackLow;
      fighter.animContainer.animSets[ 16 ].animType = XyAnimType.eAttackLow;
      fighter.animContainer.animSets[ 17 ].animType = XyAnimType.eAttackAir;
      fighter.animContainer.animSets[ 17 ].interrupts.nbrInterruptAnims = 0;
      // posFollowBase and usePosAnim are set only on the two air attacks, 17 and 18.
      fighter.animContainer.animSets[ 17 ].posFollowBase = true;
      fighter.animContainer.animSets[ 17 ].usePosAnim = true;
      fighter.animContainer.animSets[ 17 ].standingState = XyAnimStandingState.eAir;
      fighter.animContainer.animSets[ 18 ].animType = XyAnimType.eAttackAir;
      fighter.animContainer.animSets[ 18 ].interrupts.nbrInterruptAnims = 0;
      fighter.animContainer.animSets[ 18 ].posFollowBase = true;
      fighter.animContainer.animSets[ 18 ].usePosAnim = true;
      fighter.animContainer.animSets[ 18 ].standingState = XyAnimStandingState.eAir;

      // Standing Block
      fighter.animContainer.animSets[ 19 ].animType = XyAnimType.eBlock;
      // Standing blocks 19 and 20 and crouching blocks 22 and 23 all share the BlockLight sound.
      fighter.animContainer.animSets[ 19 ].sound = "BlockLight";
      fighter.animContainer.animSets[ 20 ].animType = XyAnimType.eBlock;
      fighter.animContainer.animSets[ 20 ].sound = "BlockLight";

      // Crouch blocking
      fighter.animContainer.animSets[ 22 ].animType = XyAnimType.eBlock;
      fighter.animContainer.animSets[ 22 ].sound = "BlockLight";
      fighter.animContainer.animSets[ 23 ].animType = XyAnimType.eBlock;
      fighter.animContainer.animSets[ 23 ].sound = "BlockLight";

      // Standing Hits
      fighter.animContainer.animSets[ 25 ].animType = XyAnimType.eHit;
      // Light and hard hits alternate: 25 and 27 play HitLight, 26 and 28 play HitHard. Attack
      // Result fields route into these slots. For example, Lee's quick attacks send an unblocked
      // standing hit to 25 and his hard attacks send it to 26.
      fighter.animContainer.animSets[ 25 ].sound = "HitLight";
      fighter.animContainer.animSets[ 26 ].animType = XyAnimType.eHit;
      fighter.animContainer.animSets[ 26 ].sound = "HitHard";

      // Crouching Hits
      fighter.animContainer.animSets[ 27 ].animType = XyAnimType.eHit;
      fighter.animContainer.animSets[ 27 ].sound = "HitLight";
      fighter.animContainer.animSets[ 28 ].animType = XyAnimType.eHit;
      fighter.animContainer.animSets[ 28 ].sound = "HitHard";

      // Fly back
      fighter.animContainer.animSets[ 29 ].animType = XyAnimType.eHit;
      // Slots 29 and 30 are configured identically. Each has the HitKO sound, a -0.8 z pushback
      // until time 22, invincibility from time 60, and standing state eStanding.
      fighter.animContainer.animSets[ 29 ].sound = "HitKO";
      fighter.animContainer.animSets[ 29 ].motionVector = new Vector3( 0.0f, 0.0f, -0.8f );
      fighter.animContainer.animSets[ 29 ].motionVectorTimeEnd = 22;
      fighter.animContainer.animSets[ 29 ].invincibleStart = 60;
      fighter.animContainer.animSets[ 29 ].standingState = XyAnimStandingState.eStanding;

      // Fly up
      fighter.animContainer.animSets[ 30 ].animType = XyAnimType.eHit;
      fighter.animContainer.animSets[ 30 ].sound = "HitKO";
      fighter.animContainer.animSets[ 30 ].motionVector = new Vector3( 0.0f, 0.0f, -0.8f );
      fighter.animContainer.animSets[ 30 ].motionVectorTimeEnd = 22;
      fighter.animContainer.animSets[ 30 ].invincibleStart = 60;
      fighter.animContainer.animSets[ 30 ].standingState = XyAnimStandingState.eStanding;

      // Slot 31 gets only a hit type and invincibleStart 0, with no sound or motion.
      fighter.animContainer.animSets[ 31 ].animType = XyAnimType.eHit;
      fighter.animContainer.animSets[ 31 ].invincibleStart = 0;

      // Special moves
      fighter.animContainer.animSets[ 33 ].animType = XyAnimType.eAttackHigh;
      // The three special slots are only typed as high attacks in this method.
      fighter.animContainer.animSets[ 34 ].animType = XyAnimType.eAttackHigh;
      fighter.animContainer.animSets[ 35 ].animType = XyAnimType.eAttackHigh;

      // These helper calls come before the blocks for slots 17 and 18 below. Whatever those blocks
      // write is therefore the last value this method gives those fields.
      InitCarla_StandingAttacks( fighter );
      InitCarla_CrouchingAttacks( fighter );      
     
      // A short alias reused for each slot configured below.
      XyBoneAnimKeySet set;

      // HitHigh_3
      set = fighter.animContainer.animSets[ 17 ];
      // Each result names a slot configured above: 26 is the standing hard hit, 20 a standing
      // block, 28 the crouching hard hit (used for both crouching cases), and 29 fly back for an
      // airborne target.
      set.hitData.ResultUnBlockedStanding  = 26;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 28;
      set.hitData.ResultBlockedCrouching   = 28;
      set.hitData.ResultUnBlockedAir       = 29;
      // A blocked hit deals 0 and an unblocked one deals 8, against 6 for slot 18. Both start at
      // AttackStart 4.
      set.hitData.DamageBlocked            = 0.0f;
      set.hitData.DamageUnBlocked          = 8.0f;
      set.hitData.AttackStart              = 4.0f;
      // The attack is tied to two bones looked up by name on this fighter: wrist and elbow here,
      // ankle and shin for slot 18.
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Wrist" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Elbow" );
      set.sound = "KickPunch2";

      // HitHigh_4
      set = fighter.animContainer.animSets[ 18 ];
      set.hitData.ResultUnBlockedStanding  = 26;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 28;
      set.hitData.ResultBlockedCrouching   = 28;
      set.hitData.ResultUnBlockedAir       = 29;
      set.hitData.DamageBlocked            = 0.0f;
      set.hitData.DamageUnBlocked          = 6.0f;
      set.hitData.AttackStart              = 4.0f;
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Shin" );
      set.sound = "KickPunch2";
      
    }

    //********************************************************************
    public void InitLee_Anims( Fighter fighter )
    {
      // Every Lee set uses this trail offset except high attacks 1 and 2, which switch it off
      // through UseAttackTrailOffset.
      fighter.AttackTrailOffset = new Vector3( -1.374f, 3.444f, 4.821f );

      // Idle standing
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/IdleStanding.xas", (int)FighterActionID.eIdleStanding, true );

      // Idle crouching
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/IdleCrouching.xas", (int)FighterActionID.eIdleCrouching, true );

      // Running
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/Run.xas", (int)FighterActionID.eFwdRun, true );
      // Run plays with timeModifier 1.5, the same value given to all three jumps.
      fighter.animContainer.animSets[ (int)FighterActionID.eFwdRun ].timeModifier = 1.5f;

      // Jumping
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/JumpFlip.xas", (int)FighterActionID.eJumpForward, true );
      // One JumpFlip clip fills all three jump slots, and they receive identical timeModifier and
      // type. No motion vector is set for them in this method.
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/JumpFlip.xas", (int)FighterActionID.eJumpBackward, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/JumpFlip.xas", (int)FighterActionID.eJumpNeutral, true );

      fighter.animContainer.animSets[ (int) FighterActionID.eJumpForward ].timeModifier  = 1.5f;
      fighter.animContainer.animSets[ (int) FighterActionID.eJumpBackward ].timeModifier = 1.5f;
      fighter.animContainer.animSets[ (int) FighterActionID.eJumpNeutral ].timeModifier  = 1.5f;

      fighter.animContainer.animSets[ (int) FighterActionID.eJumpNeutral ].animType  = XyAnimType.eJump;
      fighter.animContainer.animSets[ (int) FighterActionID.eJumpBackward ].animType = XyAnimType.eJump;
      fighter.animContainer.animSets[ (int) FighterActionID.eJumpForward ].animType  = XyAnimType.eJump;

      // Step forward and back
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/StepForward.xas", (int)FighterActionID.eStepForward, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/StepBackward.xas", (int)FighterActionID.eStepBackward, true );
      // Both steps use timeModifier 2.5, the largest value in this method.
      fighter.animContainer.animSets[ (int) FighterActionID.eStepForward ].timeModifier = 2.5f;
      fighter.animContainer.animSets[ (int) FighterActionID.eStepBackward ].timeModifier = 2.5f;

      // Shadow evade
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/ShadowEvade.xas", (int)FighterActionID.eShadowEvade, true );
      // Shadow evade is invincible from time 0 and skips collision checks. It moves +1.7 z until
      // time 100 and costs 10 energy, the same as each special in InitLee_Specials.
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].invincibleStart = 0;
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].checkColl = false;
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].motionVector = new Vector3( 0.0f, 0.0f, 1.7f );
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].motionVectorTimeEnd = 100;
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].energyCost = 10;
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].endTimeDelay = 5;
      fighter.animContainer.animSets[ (int) FighterActionID.eShadowEvade ].timeModifier = 2.0f;

      // Attacks
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HighQuickAttack1.xas", (int)FighterActionID.eHighAttack1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HighQuickAttack2.xas", (int)FighterActionID.eHighAttack2, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HighHardAttack1.xas", (int)FighterActionID.eHighAttack3, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HighHardAttack2.xas", (int)FighterActionID.eHighAttack4, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/LowQuickAttack1.xas", (int)FighterActionID.eLowAttack1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/LowQuickAttack2.xas", (int)FighterActionID.eLowAttack2, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/LowHardAttack1.xas", (int)FighterActionID.eLowAttack3, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/LowHardAttack2.xas", (int)FighterActionID.eLowAttack4, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/AirQuickAttack1.xas", (int)FighterActionID.eAirAttack1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/AirQuickAttack2.xas", (int)FighterActionID.eAirAttack2, true );

      // Both high block slots play the BlockHigh clip but at different timeModifiers, 0.5 and
      // 0.25. A third copy is loaded into eHighBlock3 near the end of this method.
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockHigh.xas", (int)FighterActionID.eHighBlock1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockHigh.xas", (int)FighterActionID.eHighBlock2, true );
      fighter.animContainer.animSets[ (int) FighterActionID.eHighBlock1 ].timeModifier = 0.5f;
      fighter.animContainer.animSets[ (int) FighterActionID.eHighBlock2 ].timeModifier = 0.25f;

      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockLow.xas", (int)FighterActionID.eLowBlock1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockLow.xas", (int)FighterActionID.eLowBlock2, true );
      // The low blocks reuse one clip and are marked crouching, with the same 0.5 and 0.25
      // timeModifier split as the high blocks.
      fighter.animContainer.animSets[ (int) FighterActionID.eLowBlock1 ].standingState = XyAnimStandingState.eCrouching;
      fighter.animContainer.animSets[ (int) FighterActionID.eLowBlock2 ].standingState = XyAnimStandingState.eCrouching;
      fighter.animContainer.animSets[ (int) FighterActionID.eLowBlock1 ].timeModifier = 0.5f;
      fighter.animContainer.animSets[ (int) FighterActionID.eLowBlock2 ].timeModifier = 0.25f;

      // Got Hit
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitHigh.xas", (int)FighterActionID.eHitHigh1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitHigh.xas", (int)FighterActionID.eHitHigh2, true );
      fighter.animContainer.animSets[ (int) FighterActionID.eHitHigh1 ].timeModifier = 0.85f;
      fighter.animContainer.animSets[ (int) FighterActionID.eHitHigh2 ].timeModifier = 0.85f;

      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitLow.xas", (int)FighterActionID.eHitLow1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitLow.xas", (int)FighterActionID.eHitLow2, true );
      // Low hits are marked crouching, matching the low blocks.
      fighter.animContainer.animSets[ (int) FighterActionID.eHitLow1 ].standingState = XyAnimStandingState.eCrouching;
      fighter.animContainer.animSets[ (int) FighterActionID.eHitLow2 ].standingState = XyAnimStandingState.eCrouching;
      fighter.animContainer.animSets[ (int) FighterActionID.eHitLow1 ].timeModifier = 0.85f;
      fighter.animContainer.animSets[ (int) FighterActionID.eHitLow2 ].timeModifier = 0.85f;

      // Fly back and fly up both chain through nextAnimSet into eHitRecovery1. That slot plays the
      // getup clip at timeModifier 2.0, so both knockdowns end in the same recovery.
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitFlyBack.xas", (int)FighterActionID.eHitFlyBack1, false );
      fighter.animContainer.animSets[ (int) FighterActionID.eHitFlyBack1 ].nextAnimSet = (int)FighterActionID.eHitRecovery1;

      fighter.LoadAnimSet( "Content/Skinned/Lee_2/HitFlyUp.xas", (int)FighterActionID.eHitFlyUp1, false );
      fighter.animContainer.animSets[ (int) FighterActionID.eHitFlyUp1 ].nextAnimSet = (int)FighterActionID.eHitRecovery1;

      fighter.LoadAnimSet( "Content/Skinned/Lee_2/GetupFromFaceUp.xas", (int)FighterActionID.eHitRecovery1, false );
      fighter.animContainer.animSets[ (int) FighterActionID.eHitRecovery1 ].timeModifier = 2.0f;

      // The KO clip is loaded with no further tuning.
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/KO.xas", (int)FighterActionID.eHitKO, true );

      // Special moves
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/Special1.xas", (int)FighterActionID.eSpecial1, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/Special2.xas", (int)FighterActionID.eSpecial2, true );
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/Special1.xas", (int)FighterActionID.eSpecial3, true );

      // Taunts
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/Dance1_RunningMan.xas", (int)FighterActionID.eTaunt1, true );
      // The dance taunt is typed as a motion set and given the Hit2 sound.
      fighter.animContainer.animSets[ (int) FighterActionID.eTaunt1 ].animType = XyAnimType.eMotion;
      fighter.animContainer.animSets[ (int) FighterActionID.eTaunt1 ].sound = "Hit2";


      // A third pair of block slots is filled from the same clips with no timeModifier or standing
      // state written, unlike the first two pairs.
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockHigh.xas", (int) FighterActionID.eHighBlock3, true ); // high block
      fighter.LoadAnimSet( "Content/Skinned/Lee_2/BlockLow.xas", (int) FighterActionID.eLowBlock3, true ); // low block

      // The trail color is a Vector4, and the first attack trail is given a lifetime of 3.0.
      fighter.AttackTrailColor = new Vector4( 1.0f, 0.21f, 0.0f, 1.0f );
      fighter.AttackTrail1._LifeTime = 3.0f;
    }

    //********************************************************************
    public void InitLee_Specials( Fighter fighter )
    {
      //------------------------------------------
      // Special 1
      XyBoneAnimKeySet set = fighter.animContainer.animSets[ (int)FighterActionID.eSpecial1 ];

      // Special 1 gets an interrupt count of 0, as does Special 3.
      set.interrupts.nbrInterruptAnims = 0;

      // An unblocked hit sends the target to slot 29 in every stance. A blocked hit goes to 20
      // when standing or 23 when crouching.
      set.hitData.ResultUnBlockedStanding  = 29;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 29;
      set.hitData.ResultBlockedCrouching   = 23;
      set.hitData.ResultUnBlockedAir       = 29;
      // A blocked hit deals 1.0, where the standing attacks deal 0 when blocked. Two hits are
      // allowed, 0.2 apart; if both land unblocked, 2 × 5.5 = 11.
      set.hitData.DamageBlocked            = 1.0f;
      set.hitData.DamageUnBlocked          = 5.5f;
      set.hitData.MaxHits = 2;
      set.hitData.HitDelay = 0.2f;
      // The HitVector has a 0.5 y component, where the standing attacks use only a small negative
      // z.
      set.hitData.AttackScale = true;
      set.hitData.HitVector = new Vector3( 0.0f, 0.5f, 0.3f );
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Shin" );

      set.sound                  = "Special1";

      // Motion combines 0.5 y with 0.25 z from time 0 to 60.
      set.motionVector           = new Vector3( 0.0f, 0.5f, 0.25f );
      set.motionVectorStart      = 0;
      set.motionVectorTimeEnd    = 60;

      // Invincible from time 0 to 10, at a cost of 10 energy, slowed by timeModifier 1.3 and
      // followed by an end delay of 6.
      set.invincibleStart        = 0;
      set.invincibleEnd          = 10;
      set.energyCost             = 10;
      set.timeModifier           = 1.3f;
      set.endTimeDelay           = 6.0f;

      //------------------------------------------
      // Special 2
      set = fighter.animContainer.animSets[ (int)FighterActionID.eSpecial2 ];

      // Special 2 is a crouching low attack; its interrupts are not set in this method.
      set.standingState = XyAnimStandingState.eCrouching;
      set.animType               = XyAnimType.eAttackLow;
      
      // Do less damage, cause the hits happen so frequently
      set.hitData.MaxHits  = 8;
      set.hitData.HitDelay = 0.2f;
      set.hitData.DamageBlocked            = 1.0f;
      set.hitData.DamageUnBlocked          = 1.2f;

      set.hitData.ResultUnBlockedStanding  = 26;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 26;
      set.hitData.ResultBlockedCrouching   = 23;
      set.hitData.ResultUnBlockedAir       = 29;
      // AttackStart is written explicitly as 0. The right ankle and shin are used here, where
      // Specials 1 and 3 use the left leg.
      set.hitData.AttackStart              = 0;
      set.hitData.AttackPart1              = fighter.GetBone( "Right_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Right_Shin" );


      set.sound                  = "Special1";

      // Motion is straight forward, 0.65 z until time 32. slowTimeOnHit is false here and true on
      // Special 3; Special 1 does not set it.
      set.motionVector           = new Vector3( 0.0f, 0.0f, 0.65f );
      set.motionVectorTimeEnd    = 32;
      set.motionVectorStart      = 0;
      set.slowTimeOnHit          = false;

      // Invincible from time 0 to 8, costing 10 energy. No timeModifier or endTimeDelay is written
      // for this special.
      set.invincibleStart        = 0;
      set.invincibleEnd          = 8;
      set.energyCost             = 10;

      // Special 3
      set = fighter.animContainer.animSets[ (int)FighterActionID.eSpecial3 ];

      // Special 3 shares Special 1's clip and most of its settings. It differs in MaxHits (5),
      // unblocked damage (4.5) and slowTimeOnHit.
      set.interrupts.nbrInterruptAnims = 0;


      set.hitData.ResultUnBlockedStanding  = 29;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 29;
      set.hitData.ResultBlockedCrouching   = 23;
      set.hitData.ResultUnBlockedAir       = 29;
      set.hitData.DamageBlocked            = 1.0f;
      // At 5 hits of 4.5, a fully unblocked Special 3 reaches 22.5, twice Special 1's 2 × 5.5 =
      // 11.
      set.hitData.DamageUnBlocked          = 4.5f;
      set.hitData.MaxHits = 5;
      set.hitData.HitDelay = 0.2f;
      set.hitData.AttackScale = true;
      set.hitData.HitVector = new Vector3( 0.0f, 0.5f, 0.3f );
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Shin" );

      set.sound                  = "Special1";

      set.motionVector           = new Vector3( 0.0f, 0.5f, 0.25f );
      set.motionVectorStart      = 0;
      set.motionVectorTimeEnd    = 60;

      set.timeModifier           = 1.3f;

      // Only Special 3 sets slowTimeOnHit true.
      set.slowTimeOnHit          = true;

      set.invincibleStart        = 0;
      set.invincibleEnd          = 10;
      set.energyCost             = 10;
      set.endTimeDelay           = 6.0f;

    }

    //********************************************************************
    public void InitLee_AITendencies( Fighter fighter )
    {
      // range is passed by ref to every SetDicisionRange call in a band. Its final value becomes
      // that band's OverallRange.
      int range = 0;

      // AI Setup
      fighter.AIControl.AirCounter = 12;

      // Far range
      fighter.AIControl.Tendency.FarTendencies.Actions[ (int) FighterActionID.eTaunt1 ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.FarTendencies.Actions[ (int) FighterActionID.eShadowEvade ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.FarTendencies.Actions[ (int) FighterActionID.eFwdRun ].SetDicisionRange( 10, ref range );
      // Must come after the band's last SetDicisionRange call, so OverallRange holds the final
      // value of range.
      fighter.AIControl.Tendency.FarTendencies.OverallRange = range;

      // Mid range
      range = 0;
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eSpecial1 ].SetDicisionRange( 4, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eSpecial2 ].SetDicisionRange( 4, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eSpecial3 ].SetDicisionRange( 4, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eShadowEvade ].SetDicisionRange( 1, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eStepForward ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eJumpNeutral ].SetDicisionRange( 6, ref range );
      fighter.AIControl.Tendency.MidTendencies.Actions[ (int) FighterActionID.eFwdRun ].SetDicisionRange( 10, ref range );
      fighter.AIControl.Tendency.MidTendencies.OverallRange = range;

      // Close range
      range = 0;
      // Only the close band lists the standing and low attacks. The first quick attack of each
      // height gets 10 and the others get 5.
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eSpecial1 ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eSpecial2 ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eSpecial3 ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eFwdRun ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eShadowEvade ].SetDicisionRange( 1, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eHighAttack1 ].SetDicisionRange( 10, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eHighAttack2 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eHighAttack3 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eHighAttack4 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eLowAttack1 ].SetDicisionRange( 10, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eLowAttack2 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eLowAttack3 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eLowAttack4 ].SetDicisionRange( 5, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eStepForward ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eStepBackward ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eJumpForward ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eJumpBackward ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.Actions[ (int) FighterActionID.eJumpNeutral ].SetDicisionRange( 2, ref range );
      fighter.AIControl.Tendency.CloseTendencies.OverallRange = range;

    }

    //********************************************************************
    public void UpdateLeeSpecial( Fighter fighter, XyProjectileManager projMan )
    {
    }

    //********************************************************************
    public void InitLee_StandingAttacks( Fighter fighter )
    {
      // Reused as an alias for each attack slot.
      XyBoneAnimKeySet set;

      //------------------------------------------------ HitHigh_1
      set = fighter.animContainer.animSets[ (int)FighterActionID.eHighAttack1 ];
      // Each interrupt count equals the number of interrupAnims entries filled below it (6, 5, 3,
      // 3), so keep them in step when adding a route. The chain only moves forward: attack 1 leads
      // to 2, 3 or 4, attack 2 to 3 or 4, and attacks 3 and 4 only to the specials.
      set.interrupts.nbrInterruptAnims = 6;
      // Attack 1 opens its interrupt window at time 8; attacks 2 to 4 open theirs at 10.
      set.interrupts.interruptStart    = 8;
      set.interrupts.interrupAnims[ 0 ] = (int)FighterActionID.eHighAttack2;
      set.interrupts.interrupAnims[ 1 ] = (int)FighterActionID.eHighAttack3;
      set.interrupts.interrupAnims[ 2 ] = (int)FighterActionID.eHighAttack4;
      set.interrupts.interrupAnims[ 3 ] = (int)FighterActionID.eSpecial1;
      set.interrupts.interrupAnims[ 4 ] = (int)FighterActionID.eSpecial2;
      set.interrupts.interrupAnims[ 5 ] = (int)FighterActionID.eSpecial3;

      // The quick attacks route to the light slots 25, 19, 27 and 22. Attack 3 uses the hard slots
      // 26, 20, 28 and 23, and attack 4 sends any unblocked hit to 29.
      set.hitData.ResultUnBlockedStanding  = 25;
      set.hitData.ResultBlockedStanding    = 19;
      set.hitData.ResultUnBlockedCrouching = 27;
      set.hitData.ResultBlockedCrouching   = 22;
      set.hitData.ResultUnBlockedAir       = 25;
      set.hitData.DamageBlocked            = 0.0f;
      // Unblocked damage rises through the chain: 5, 5, 8, 12. Blocked damage is 0 for all four.
      set.hitData.DamageUnBlocked          = 5.0f;
      set.hitData.AttackStart              = 2.0f;
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Wrist" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Elbow" );
      set.sound = "KickPunch1";
      set.endTimeDelay = 4.0f;

      // Attacks 1 and 2 use a z HitVector of -0.2; attacks 3 and 4 use -0.3.
      set.hitData.HitVector = new Vector3( 0.0f, 0.0f, -0.2f );

      // Only the two quick attacks switch off the fighter's AttackTrailOffset.
      set.UseAttackTrailOffset = false;

      //------------------------------------------------ HitHigh_2
      set = fighter.animContainer.animSets[ (int)FighterActionID.eHighAttack2 ];
      set.interrupts.nbrInterruptAnims = 5;
      set.interrupts.interruptStart    = 10;
      set.interrupts.interrupAnims[ 0 ] = (int)FighterActionID.eHighAttack3;
      set.interrupts.interrupAnims[ 1 ] = (int)FighterActionID.eHighAttack4;
      set.interrupts.interrupAnims[ 2 ] = (int)FighterActionID.eSpecial1;
      set.interrupts.interrupAnims[ 3 ] = (int)FighterActionID.eSpecial2;
      set.interrupts.interrupAnims[ 4 ] = (int)FighterActionID.eSpecial3;

      set.hitData.ResultUnBlockedStanding  = 25;
      set.hitData.ResultBlockedStanding    = 19;
      set.hitData.ResultUnBlockedCrouching = 27;
      set.hitData.ResultBlockedCrouching   = 22;
      set.hitData.ResultUnBlockedAir       = 25;
      set.hitData.DamageBlocked            = 0.0f;
      set.hitData.DamageUnBlocked          = 5.0f;
      set.hitData.AttackPart1              = fighter.GetBone( "Right_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Right_Shin" );
      set.sound = "KickPunch1";
      // Attack 2 starts at 4, against 2 for attack 1.
      set.hitData.AttackStart              = 4.0f;
      set.endTimeDelay = 4.0f;

      set.hitData.HitVector = new Vector3( 0.0f, 0.0f, -0.2f );
      set.UseAttackTrailOffset = false;

      //------------------------------------------------ HitHigh_3
      set = fighter.animContainer.animSets[ (int)FighterActionID.eHighAttack3 ];

      set.interrupts.nbrInterruptAnims  = 3;
      set.interrupts.interruptStart     = 10;
      set.interrupts.interrupAnims[ 0 ] = (int)FighterActionID.eSpecial1;
      set.interrupts.interrupAnims[ 1 ] = (int)FighterActionID.eSpecial2;
      set.interrupts.interrupAnims[ 2 ] = (int)FighterActionID.eSpecial3;

      set.hitData.ResultUnBlockedStanding  = 26;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 28;
      set.hitData.ResultBlockedCrouching   = 23;
      set.hitData.ResultUnBlockedAir       = 26;
      set.hitData.DamageBlocked            = 0.0f;
      set.hitData.DamageUnBlocked          = 8.0f;
      set.hitData.AttackStart              = 2;
      set.hitData.AttackPart1              = fighter.GetBone( "Right_Wrist" );
      set.hitData.AttackPart2              = fighter.GetBone( "Right_Elbow" );
      set.sound = "KickPunch1";
      set.endTimeDelay = 4.0f;

      set.hitData.HitVector = new Vector3( 0.0f, 0.0f, -0.3f );

      // Only the two hard attacks are slowed, to timeModifier 0.9.
      set.timeModifier = 0.9f;

      //------------------------------------------------ HitHigh_4
      set = fighter.animContainer.animSets[ (int)FighterActionID.eHighAttack4 ];

      set.interrupts.nbrInterruptAnims  = 3;
      set.interrupts.interruptStart     = 10;
      set.interrupts.interrupAnims[ 0 ] = (int)FighterActionID.eSpecial1;
      set.interrupts.interrupAnims[ 1 ] = (int)FighterActionID.eSpecial2;
      set.interrupts.interrupAnims[ 2 ] = (int)FighterActionID.eSpecial3;


      set.hitData.ResultUnBlockedStanding  = 29;
      set.hitData.ResultBlockedStanding    = 20;
      set.hitData.ResultUnBlockedCrouching = 29;
      set.hitData.ResultBlockedCrouching   = 23;
      set.hitData.ResultUnBlockedAir       = 29;
      set.hitData.DamageBlocked            = 0.0f;
      set.hitData.DamageUnBlocked          = 12.0f;
      set.hitData.AttackPart1              = fighter.GetBone( "Left_Ankle" );
      set.hitData.AttackPart2              = fighter.GetBone( "Left_Shin" );
      set.sound = "KickPunch1";
      set.hitData.AttackStart              = 4;
      set.endTimeDelay = 4.0f;

      set.hitData.HitVector = new Vector3( 0.0f, 0.0f, -0.3f );

      set.timeModifier = 0.9f;
    }
  }
