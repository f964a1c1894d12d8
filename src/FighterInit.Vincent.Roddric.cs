/*
 * Sets up a fighter's numbered animation slots and AI weights. InitRoddric_Anims loads a .xas clip
 * into every slot from 0 to 36 of fighter.animContainer.animSets and sets playback tweaks.
 * InitVincent_ActionData then gives the slots their types, movement and interrupt lists, and calls
 * the standing and crouching attack setup. InitRoddric_Specials fills in the specials in slots 33
 * to 35. These methods only assign fields on set objects already in the slots, so the slots must
 * be filled first; hit results, interrupt lists, nextAnimSet and AI actions all refer to these
 * same slot indices.
 */
using XyAnimSpace;
using Microsoft.Xna.Framework;
using XyObjectSpace;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

public partial class FighterInit
{
    //--------------------------------------------------------------------------------------------------
    public void InitVincent_CrouchingAttacks(Fighter fighter)
    {
        // Slot 13 is a low attack (eAttackLow in InitVincent_ActionData). Its Result fields are
        // slot indices of the target's reaction. Blocked standing plays 19 (BlockHigh, eBlock) and
        // blocked crouching plays 22 (BlockLow). Unblocked standing plays 25 (HitHigh with
        // HitLight) and unblocked crouching plays 27 (HitLow, crouching).
        XyBoneAnimKeySet animSet = fighter.animContainer.animSets[13];
        // The count is kept equal to the number of interrupAnims entries filled below, here six
        // (indices 0 to 5).
        animSet.interrupts.nbrInterruptAnims = 6;
        animSet.interrupts.interruptStart = 8;
        // From slot 13 the fighter can chain into the other three crouching attacks (14, 15, 16)
        // and the specials 33 to 35, whose energy costs are set in InitRoddric_Specials.
        animSet.interrupts.interrupAnims[0] = 14;
        animSet.interrupts.interrupAnims[1] = 15;
        animSet.interrupts.interrupAnims[2] = 16;
        animSet.interrupts.interrupAnims[3] = 33; //SpicyGreen2
        animSet.interrupts.interrupAnims[4] = 34;   //SpicyGreen
        animSet.interrupts.interrupAnims[5] = 35;   //SpicyGreen3
        animSet.hitData.ResultUnBlockedStanding = 25;
        animSet.hitData.ResultBlockedStanding = 19;
        animSet.hitData.ResultUnBlockedCrouching = 27;
        animSet.hitData.ResultBlockedCrouching = 22;
        animSet.hitData.ResultUnBlockedAir = 25;
        // Blocked hits do no damage here, unlike the specials in slots 33 to 35, which set
        // DamageBlocked to 1.
        animSet.hitData.DamageBlocked = 0;
        animSet.hitData.DamageUnBlocked = 5;
        animSet.hitData.AttackStart = 2;
        // AttackPart1 and AttackPart2 take a pair of adjacent bones on the striking limb: wrist
        // and elbow for hand strikes, ankle and shin for the kicks in slots 14, 16 and 18.
        animSet.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        animSet.sound = "KickPunch1";
        // eCrouching matches the crouching idle in slot 1 and the low block and low hit slots 22,
        // 23, 27 and 28.
        animSet.standingState = XyAnimStandingState.eCrouching;
        animSet.endTimeDelay = 4;
        // HitVector points along negative z, the same sign as the knockback motionVector of slot
        // 29 and the backward step in slot 7. The heavier slots 15 and 16 use -0.3 instead of
        // -0.2.
        animSet.hitData.HitVector = new Vector3(0, 0, -0.2f);

        //---------------------
        animSet = fighter.animContainer.animSets[15];
        // Slot 15, the heavier crouching punch, chains only into the three specials and opens its
        // interrupts at 10 rather than 8.
        animSet.interrupts.nbrInterruptAnims = 3;
        animSet.interrupts.interruptStart = 10;
        animSet.interrupts.interrupAnims[0] = 33; //SpicyGreen2
        animSet.interrupts.interrupAnims[1] = 34;   //SpicyGreen
        animSet.interrupts.interrupAnims[2] = 35;   //SpicyGreen3
        // Heavier results than slot 13. Blocked hits go to 20 and 23, which replay the clips of 19
        // and 22 with timeModifier 0.25 instead of 0.5. Unblocked hits go to 26 and 28, which
        // differ from 25 and 27 only by the HitHard sound.
        animSet.hitData.ResultUnBlockedStanding = 26;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 28;
        animSet.hitData.ResultBlockedCrouching = 23;
        animSet.hitData.ResultUnBlockedAir = 26;
        animSet.hitData.DamageBlocked = 0;
        animSet.hitData.DamageUnBlocked = 8; 
        animSet.hitData.AttackStart = 2;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        animSet.sound = "KickPunch1";
        animSet.standingState = XyAnimStandingState.eCrouching;
        animSet.endTimeDelay = 4;
        animSet.hitData.HitVector = new Vector3(0, 0, -0.3f);
        // Only the heavy crouching slots 15 and 16 set timeModifier here; the light ones keep
        // whatever value the slot already has.
        animSet.timeModifier = 0.9f;

        //---------------------
        animSet = fighter.animContainer.animSets[14];
        // Slot 14 can chain into slots 11 and 12, the eAttackHigh slots holding the HighHardAttack
        // clips, as well as the three specials.
        animSet.interrupts.nbrInterruptAnims = 5;
        animSet.interrupts.interruptStart = 10;
        animSet.interrupts.interrupAnims[0] = 11;
        animSet.interrupts.interrupAnims[1] = 12;
        animSet.interrupts.interrupAnims[2] = 33; //SpicyGreen2
        animSet.interrupts.interrupAnims[3] = 34;   //SpicyGreen
        animSet.interrupts.interrupAnims[4] = 35;   //SpicyGreen3
        animSet.hitData.ResultUnBlockedStanding = 25;
        animSet.hitData.ResultBlockedStanding = 19;
        animSet.hitData.ResultUnBlockedCrouching = 27;
        animSet.hitData.ResultBlockedCrouching = 22;
        animSet.hitData.ResultUnBlockedAir = 25;
        animSet.hitData.DamageBlocked = 0;
        animSet.hitData.DamageUnBlocked = 5;
        animSet.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        animSet.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        animSet.sound = "KickPunch1";
        // AttackStart is 4 for the kick slots 14 and 16, against 2 for the punch slots 13 and 15.
        animSet.hitData.AttackStart = 4;
        animSet.standingState = XyAnimStandingState.eCrouching;
        animSet.endTimeDelay = 4;
        animSet.hitData.HitVector = new Vector3(0, 0, -0.2f);

        //---------------------
        animSet = fighter.animContainer.animSets[16];
        // Like slot 15, slot 16 chains only into the specials.
        animSet.interrupts.nbrInterruptAnims = 3;
        animSet.interrupts.interruptStart = 10;
        animSet.interrupts.interrupAnims[0] = 33; //SpicyGreen2
        animSet.interrupts.interrupAnims[1] = 34;   //SpicyGreen
        animSet.interrupts.interrupAnims[2] = 35;   //SpicyGreen3
        // Every unblocked result of slot 16 is slot 29, the HitFlyBack clip. That slot moves the
        // target -0.8 along z until time 22, plays HitKO and continues into the getup in slot 31
        // through nextAnimSet.
        animSet.hitData.ResultUnBlockedStanding = 29;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 29;
        animSet.hitData.ResultBlockedCrouching = 23;
        animSet.hitData.ResultUnBlockedAir = 29;
        animSet.hitData.DamageBlocked = 0;
        // Unblocked damage across the crouching attacks is 5, 8, 5 and 12 for slots 13, 15, 14 and
        // 16, so this one hits hardest.
        animSet.hitData.DamageUnBlocked = 12;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        animSet.sound = "KickPunch1";
        animSet.hitData.AttackStart = 4;
        animSet.standingState = XyAnimStandingState.eCrouching;
        animSet.endTimeDelay = 4;
        animSet.hitData.HitVector = new Vector3(0, 0, -0.3f);
        animSet.timeModifier = 0.9f;
    }
    //----------------------------------------------------------------------------------------------------
    public void InitVincent_ActionData(Fighter fighter)
    {
        // animSpeed is one value for the whole fighter, separate from the per-slot timeModifier
        // values set in InitRoddric_Anims and below.
        fighter.animSpeed = 0.8f;
        fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
        // Idle and motion slots use -1, distinct from the 0 used for the air attacks 17 and 18 and
        // the positive counts used for chains.
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        // In this method allowSetFacing is enabled only on the two idles and the two steps (slots
        // 0, 1, 6, 7).
        fighter.animContainer.animSets[0].allowSetFacing = true;

        fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

        //---------------
        fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        // Run moves +1.8 along z. Forward moves in this file use positive z: step forward 0.5,
        // forward jump 0.8, ground roll 1.7.
        fighter.animContainer.animSets[2].motionVector = new Vector3(0, 0, 1.8f);

        //---------------
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        // Each jump may be cut into either air attack, slot 17 or 18, from interruptStart 10.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;//airquick attack 1
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;//airquick attack 2
        // Slots 3, 4 and 5 all load the same Jump.xas clip and differ only in drift. Slot 4 moves
        // +0.8 z, slot 5 moves -0.8 z and slot 3 sets none, matching the AI labels Jump Forward,
        // Jump Back and Neutral Jump.
        fighter.animContainer.animSets[4].motionVector = new Vector3(0, 0, 0.8f);
        // The jump drift lasts until time 20.
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20;
        fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;

        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;//airquick attack 1
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;//airquick attack 2
        fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20;
        fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;

        fighter.animContainer.animSets[3].animType = XyAnimType.eJump; //neutral
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;//airquick attack 1
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;//airquick attack 2
        fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;


        // The steps in slots 6 and 7 move +0.5 and -0.5 z, so the sign of z alone sets their
        // direction.
        fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[6].motionVector = new Vector3(0, 0, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        // Only the step slots 6 and 7 are set to loop here.
        fighter.animContainer.animSets[6].looping = true;

        fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector = new Vector3(0, 0, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;
        //--------------------------------------
        fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;

        fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;

        fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;
        fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;


        fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
        fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;
        //---------------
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

        //---------------
        fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[19].sound = "BlockLight";

        fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";

       
        fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";

        fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";

        //--------------
        fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[25].sound = "HitLight";

        fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";

        fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";

        fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";

        fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[29].sound = "HitKO";
        // Slots 29 and 30 are the knockdown reactions. Both push the fighter -0.8 along z until
        // time 22, set invincibleStart to 60 and hand over to slot 31 through the nextAnimSet set
        // in InitRoddric_Anims.
        fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22;
        fighter.animContainer.animSets[29].invincibleStart = 60;
        fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;

        fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22;
        fighter.animContainer.animSets[30].invincibleStart = 60;
        fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;

        fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
        // The getup sets invincibleStart to 0, as the ground roll and the specials do.
        fighter.animContainer.animSets[31].invincibleStart = 0;
              
        //-----------------
        fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;
    
        // These calls run after the types above are set and fill in the interrupts and hit data of
        // the ground attacks. Slots 17 and 18 are filled in after them.
        InitVincent_StandingAttacks(fighter);
        InitVincent_CrouchingAttacks(fighter);

        //-----------------
        XyBoneAnimKeySet animSet = fighter.animContainer.animSets[17];
        // The air attacks send an airborne target to slot 29, the knockdown, when unblocked.
        animSet.hitData.ResultUnBlockedStanding = 26;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 28;
        animSet.hitData.ResultBlockedCrouching = 28;
        animSet.hitData.ResultUnBlockedAir = 29;
        animSet.hitData.DamageBlocked = 0;
        animSet.hitData.DamageUnBlocked = 8;
        animSet.hitData.AttackStart = 4;
        animSet.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        animSet.sound = "KickPunch2";

        //---------
        animSet = fighter.animContainer.animSets[18];
        animSet.hitData.ResultUnBlockedStanding = 26;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 28;
        animSet.hitData.ResultBlockedCrouching = 28;
        animSet.hitData.ResultUnBlockedAir = 29;
        // Slot 18 deals 6 unblocked damage against 8 for slot 17. Both play KickPunch2 rather than
        // the KickPunch1 of the crouching attacks.
        animSet.hitData.DamageBlocked = 0; animSet.hitData.DamageUnBlocked = 6;
        animSet.hitData.AttackStart = 4;
        animSet.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        animSet.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        animSet.sound = "KickPunch2";
    }

    //----------------------------------------------------------------------------------------------------
    public void InitRoddric_Anims(Fighter fighter)
    {
        // Attack trail settings: an offset vector, an RGBA colour with each channel from 0 to 1
        // (alpha 1.0) and a lifetime of 3 for the first trail.
        fighter.UseAttackTrailOffset = true;
        fighter.AttackTrailOffset = new Vector3(-1.374f, 3.444f, 4.821f);
        fighter.AttackTrailColor = new Vector4(0.29f, 0.26f, 0.87f, 1.0f);
        fighter.AttackTrail1._LifeTime = 3;

        // Each call places one .xas clip in the numbered slot. Every other method here indexes
        // these numbers, so moving a clip to another slot means updating the Result fields,
        // interrupt lists, nextAnimSet links and AI actions that refer to it.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/IdleStanding.xas", 0, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/IdleCrouching.xas", 1, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Run.xas", 2, true);
        // timeModifier is a per-slot playback factor set right after the load: run and jumps use
        // 1.5, steps 2.5.
        fighter.animContainer.animSets[2].timeModifier = 1.5f;

        // One clip serves three jump slots; their different drift is set in
        // InitVincent_ActionData.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Jump.xas", 3, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Jump.xas", 5, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Jump.xas", 4, true);
        fighter.animContainer.animSets[3].timeModifier = 1.5f;
        fighter.animContainer.animSets[5].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

        fighter.LoadAnimSet("Content/Skinned/Roddric_2/StepForward.xas", 6, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/StepBackward.xas", 7, true);
        fighter.animContainer.animSets[6].timeModifier = 2.5f;
        fighter.animContainer.animSets[7].timeModifier = 2.5f;


        // The ground roll turns off collision checks and sets invincibleStart to 0 while moving
        // +1.7 z until time 100. It costs 10 energy, the same as specials 33 and 34.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/GroundRoll.xas", 8, true);
        fighter.animContainer.animSets[8].invincibleStart = 0;
        fighter.animContainer.animSets[8].checkColl = false;
        fighter.animContainer.animSets[8].motionVector = new Vector3(0, 0, 1.7f);
        fighter.animContainer.animSets[8].motionVectorTimeEnd = 100;
        fighter.animContainer.animSets[8].energyCost = 10;
        fighter.animContainer.animSets[8].endTimeDelay = 5;
        fighter.animContainer.animSets[8].timeModifier = 2;

        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HighQuickAttack1.xas", 9, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HighQuickAttack2.xas", 10, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HighHardAttack1.xas", 11, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HighHardAttack2.xas", 12, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/LowQuickAttack1.xas", 13, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/LowQuickAttack2.xas", 14, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/LowHardAttack1.xas", 15, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/LowHardAttack2.xas", 16, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/AirQuickAttack1.xas", 17, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/AirQuickAttack2.xas", 18, true);

        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockHigh.xas", 19, true);
        // Slots 19 and 20 share the BlockHigh clip and differ only in timeModifier (0.5 and 0.25).
        // Light attacks send the target to 19 and heavy ones to 20.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockHigh.xas", 20, true);
        fighter.animContainer.animSets[19].timeModifier = 0.5f;
        fighter.animContainer.animSets[20].timeModifier = 0.25f;

        // The low block slots mirror 19 and 20 for a crouching target and carry the crouching
        // standingState.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockLow.xas", 22, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockLow.xas", 23, true);
        fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[22].timeModifier = 0.5f;
        fighter.animContainer.animSets[23].timeModifier = 0.25f;

        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitHigh.xas", 25, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitHigh.xas", 26, true);
        fighter.animContainer.animSets[25].timeModifier = 0.85f;
        fighter.animContainer.animSets[26].timeModifier = 0.85f;

        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitLow.xas", 27, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitLow.xas", 28, true);
        fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[27].timeModifier = 0.85f;
        fighter.animContainer.animSets[28].timeModifier = 0.85f;

        // The knockdown clips and the getup in slot 31 are loaded with false as the last argument,
        // unlike the other slots. Both knockdowns chain into slot 31.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitFlyBack.xas", 29, false);
        fighter.animContainer.animSets[29].nextAnimSet = 31;
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/HitFlyUp.xas", 30, false);
        fighter.animContainer.animSets[30].nextAnimSet = 31;
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/GetupFromFaceUp.xas", 31, false);
        fighter.animContainer.animSets[31].timeModifier = 2;

        // The KO slot 32 gets no further settings in this file.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/KO.xas", 32, true);
        //--
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Special1.xas", 34, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Special2.xas", 33, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Special2.xas", 35, true);
        // Slot 36 is a motion-type slot with sound Hit3. Among the AI tendencies only the far band
        // selects it.
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/Jamael.xas", 36, true);
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;

        fighter.animContainer.animSets[36].sound = "Hit3";
        //--
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockHigh.xas", 21, true);
        fighter.LoadAnimSet("Content/Skinned/Roddric_2/BlockLow.xas", 24, true);
    }


    //--------------------------------------------------------------------------------------------------
    public void InitRoddric_Specials(Fighter fighter)
    {

        // The Result fields of every special point at 29 for unblocked hits and at the heavy
        // blocks 20 and 23, like slot 16.
        XyBoneAnimKeySet animSet = fighter.animContainer.animSets[33];
        animSet.interrupts.nbrInterruptAnims = 0;
        animSet.hitData.ResultUnBlockedStanding = 29;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 29;
        animSet.hitData.ResultBlockedCrouching = 23;
        animSet.hitData.ResultUnBlockedAir = 29;
        // Specials deal 1 damage even when blocked.
        animSet.hitData.DamageBlocked = 1.0f;
        animSet.hitData.DamageUnBlocked = 5.0f;
        // MaxHits and HitDelay let one special land several hits: slot 33 up to 3 with HitDelay
        // 0.3, slot 34 up to 4 with 0.05, and slot 35 up to 6 with 0.2.
        animSet.hitData.MaxHits = 3;
        animSet.hitData.HitDelay = 0.3f;
        animSet.hitData.AttackScale = true;
        animSet.hitData.AttackStart = 0;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        animSet.sound = "Metal";
        // Forward drift of +0.35 z runs from motionVectorStart 3 to motionVectorTimeEnd 20, the
        // same window slot 35 uses.
        animSet.motionVector = new Vector3(0, 0, 0.35f);
        animSet.motionVectorTimeEnd = 20;
        animSet.motionVectorStart = 3;
        // Invincible from time 0 to 14; slot 34 ends at 8 and slot 35 at 6.
        animSet.invincibleStart = 0;
        animSet.invincibleEnd = 14;
        // Energy costs are 10 for slots 33 and 34 and 30 for slot 35.
        animSet.energyCost = 10;

        //------
        animSet = fighter.animContainer.animSets[34];
        animSet.hitData.MaxHits = 4;
        animSet.hitData.HitDelay = 0.05f;
        animSet.hitData.DamageBlocked = 1.0f;
        animSet.hitData.DamageUnBlocked = 3.0f;
        animSet.hitData.ResultUnBlockedStanding = 29;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 29;
        animSet.hitData.ResultBlockedCrouching = 23;
        animSet.hitData.ResultUnBlockedAir = 29;
        animSet.hitData.AttackStart = 4;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        animSet.sound = "Metal";
        // Slot 34 sets motionVectorTimeEnd 8 but no motionVector in this file, so its drift comes
        // from whatever motionVector the slot already holds.
        animSet.motionVectorTimeEnd = 8;
        // Slot 34 turns off slowTimeOnHit, while slot 35 turns it on and also sets it at the
        // start.
        animSet.slowTimeOnHit = false;
        animSet.invincibleStart = 0;
        animSet.invincibleEnd = 8;
        // Among the specials, only slot 34 gets a timeModifier here.
        animSet.timeModifier = 0.55f;
        animSet.energyCost = 10;


        //----------
        animSet = fighter.animContainer.animSets[35];
        // Slot 35 has the same results, bones and drift window as slot 33, but more hits and more
        // damage (8 unblocked) at three times the energy cost.
        animSet.hitData.ResultUnBlockedStanding = 29;
        animSet.hitData.ResultBlockedStanding = 20;
        animSet.hitData.ResultUnBlockedCrouching = 29;
        animSet.hitData.ResultBlockedCrouching = 23;
        animSet.hitData.ResultUnBlockedAir = 29;
        animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        animSet.hitData.DamageBlocked = 1.0f;
        animSet.hitData.DamageUnBlocked = 8.0f;
        animSet.hitData.MaxHits = 6;
        animSet.hitData.HitDelay = 0.2f;
        animSet.hitData.AttackStart = 0;
        animSet.sound = "Metal";
        animSet.hitData.AttackStart = 8;
        animSet.invincibleStart = 0;
        animSet.invincibleEnd = 6;
        animSet.motionVector = new Vector3(0, 0, 0.35f);
        animSet.motionVectorStart = 3;
        animSet.motionVectorTimeEnd = 20;
        animSet.slowTimeOnHit = true; animSet.setSlowTimeAtStart = true;
        animSet.energyCost = 30;
    }


    /// <summary>
    /// Fills three distance bands of AI tendencies with weighted slot choices. For each band, sum
    /// starts at 0 and is passed by reference through each SetDicisionRange call along with that
    /// action's weight. Its final value becomes the band's OverallRange. The reset before each band
    /// keeps one band's ranges from starting at the previous band's total.
    /// </summary>
    public void InitRoddric_AITendencies(Fighter fighter)
    {
        int sum = 0;
        // Far tendencies:
        fighter.AIControl.AirCounter = 12;
        // Action indices are animation slot numbers: 33 is a special, 36 the Jamael motion slot, 8
        // the ground roll and 2 the run. The far weights add to 18, of which Advance carries 10.
        fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(4, ref sum);
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref sum);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref sum); // Ground roll
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref sum); // Advance
        fighter.AIControl.Tendency.FarTendencies.OverallRange = sum;

        // Mid tendencies
        sum = 0;
        // The mid weights add to 22 (1+1+1+1+2+6+10), with Advance at 10 and the forward jump at
        // 6.
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(1, ref sum);
        fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(1, ref sum);
        fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(1, ref sum);
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref sum); // Ground roll
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref sum); // Step Forward
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref sum); // Jump
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref sum); // Advance
        fighter.AIControl.Tendency.MidTendencies.OverallRange = sum;

        // Close Tendencies
        sum = 0;
        // The close weights add to 72. The three specials take 6, advance 5, roll 1, the eight
        // ground attacks 50 and the five step and jump moves 10.
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref sum);
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref sum);
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref sum);
        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref sum); // Advance
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(1, ref sum); // Ground roll
        
        // Slots 9 and 13 get weight 10 each, twice that of the other ground attacks.
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref sum); // high attack punch 1
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref sum); // high attack kick 1
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref sum); // high attack punch 2
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref sum); // high attack kick 2
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref sum); // low attack punch 1
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref sum); // low attack kick 1
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref sum); // low attack punch 2
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref sum); // low attack kick 2
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref sum); // step forward
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref sum); // step backward
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref sum); // Neutral Jump
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref sum); // Jump Back
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref sum); // Jump Forward
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = sum;
    }


    public void UpdateRoddricSpecial(Fighter fighter, XyProjectileManager projMan)
    {
    }
}
