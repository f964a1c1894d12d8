/*
 * Sets up a fighter's moves by writing settings into the numbered slots of
 * fighter.animContainer.animSets, where each slot holds one move such as an idle, run, jump,
 * attack, block, hit reaction or special. The slot numbers also work as cross-references.
 * Interrupt lists name the slots that may cut into a move. The hitData result fields name the
 * reaction slot for each blocked or unblocked outcome when standing, crouching or in the air.
 * nextAnimSet names the slot that follows a move. InitDarlene_Anims loads the .xas files into the
 * slots, and the other methods add move behaviour, hit data and AI weights that refer to those
 * same slot numbers, so renumbering a slot means updating every list and result field that names
 * it.
 */
using XyAnimSpace;
using XyObjectSpace;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;


public partial class FighterInit
{
  
    /// <summary>
    /// Gives each slot from 0 to 35 its move type, interrupt rules, motion, standing state and
    /// sound. It then calls the two Klyde attack setups and writes hit data for air attacks 17 and
    /// 18 last, so for those two slots these final values follow anything the calls wrote.
    /// </summary>
    public void InitKlyde_ActionData(Fighter fighter)
    {
        // Fighter-wide speed factor, separate from the per-slot timeModifier values set in
        // InitDarlene_Anims.
        fighter.animSpeed = 0.8f;
        //=====IdleStanding==================================
        fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
        // Idle, crouching idle, run and both steps get -1, air attacks get 0, and chainable moves
        // get a positive count. A positive count must match the number of interrupAnims entries
        // filled, as in slot 4 with a count of 2 and entries [0] and [1].
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[0].allowSetFacing = true;
        //=====IdleCrouching===================================
        fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        // Slot 1 is the only idle marked eCrouching; InitDarlene_Anims does the same for crouching
        // blocks 22 and 23 and crouching hits 27 and 28.
        fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;
        //=====Run======================================
        fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        // Motion vectors here use only the z component: positive values for run, forward step and
        // the evade, negative values for the backward step, jump1 and the spin hits.
        fighter.animContainer.animSets[2].motionVector = new Vector3(0.0f, 0.0f, 1.8f);
        //=====jump0====================================
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        // From time 10 onward each of the three jump slots can be cut into slot 17 or 18, the two
        // air attacks.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[4].motionVector = new Vector3(0.0f, 0.0f, 0.8f);
        // The push of 0.8 lasts until time 20, so the air attacks become available at time 10,
        // while the jump is still being pushed.
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;
        //=====jump1====================================
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
        // Mirrors jump0 except for the negative z, so this jump moves the opposite way.
        fighter.animContainer.animSets[5].motionVector = new Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;
        //=====jump2====================================
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
        // Slot 3 gets the same air-attack interrupts but no motionVector, unlike slots 4 and 5.
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;
        //=====StepFoward=====================================
        fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[6].motionVector = new Vector3(0.0f, 0.0f, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        // Both steps loop and may change facing; they differ only in the sign of the 0.5 z motion.
        fighter.animContainer.animSets[6].looping = true;
        //=====StepBackwards=====================================
        fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector = new Vector3(0.0f, 0.0f, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;
        //=====HighQuickAttack1============================================
        fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;
        //=====HighQuickAttack2============================================
        fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;
        //=====HighHardAttack1============================================
        fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;
        //=====HighHardAttack2============================================
        fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;
        //=====LowQuickAttack1============================================
        fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;
        //=====LowQuickAttack2============================================
        fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;
        //=====LowHardAttack1============================================
        fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
        //=====LowHardAttack2============================================
        fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;
        //=====AirQuickAttack1============================================
        fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;       
        // A count of 0 gives the air attacks no interrupt entries at all.
        fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[17].posFollowBase = true;
        fighter.animContainer.animSets[17].usePosAnim = true;
        fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;
        //=====AirQuickAttack2============================================
        fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
        fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[18].posFollowBase = true;
        fighter.animContainer.animSets[18].usePosAnim = true;
        fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;
        //=====BlockHigh============================================
        fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
        // All four block slots share the BlockLight sound; the hit slots choose HitLight, HitHard
        // or HitKO by weight of the blow.
        fighter.animContainer.animSets[19].sound = "BlockLight";            
        //=====BlockRec============================================
        fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";            
        //=====BlockLow============================================
        fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";
        //=====BlockCrec============================================
        fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";    
        //=====HitWithLightWeapon============================================
        fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[25].sound = "HitLight";    
        //=====HitWithHardWeapon============================================
        fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";  
        //=====HitWithCrecLightWeapon============================================
        fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";  
        //=====HitWithCrecHardWeapon============================================
        fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";  
        //=====HitWithCrecSpin============================================
        fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[29].sound = "HitKO";
        // The spin reaction pushes back at -0.8 until time 22, and invincibleStart is set to 60.
        fighter.animContainer.animSets[29].motionVector = new Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[29].invincibleStart = 60.0f;
        // Marked eStanding, unlike crouching hit slots 27 and 28, which InitDarlene_Anims marks
        // eCrouching.
        fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;
        //=====HitWithCrecSpin1============================================
        fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector = new Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[30].invincibleStart = 60.0f;
        fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;
        //=====HitKO============================================
        fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
        // Slot 31 is where spin slots 29 and 30 hand over through nextAnimSet, and its
        // invincibleStart is 0.
        fighter.animContainer.animSets[31].invincibleStart = 0.0f;
        //=====Special1============================================
        fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
        //=====Special2============================================
        fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
        //=====Special3============================================
        fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;


        // Slots 17 and 18 are configured after these two calls, so their hit data below comes
        // after anything the calls set.
        InitKlyde_StandingAttacks(fighter);
        InitKlyde_CrouchingAttacks(fighter);

        // The result fields are slot numbers: unblocked standing goes to 26 (hard hit), blocked
        // standing to 20, crouching to 28 whether blocked or not, and air to 29 (spin knock-back).
        XyBoneAnimKeySet set = fighter.animContainer.animSets[17];
        set.hitData.ResultUnBlockedStanding = 26;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 28;
        set.hitData.ResultBlockedCrouching = 28;
        set.hitData.ResultUnBlockedAir = 29;
        // Blocking this air attack costs no damage, while an unblocked hit deals 8.
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 8.0f; 
        set.hitData.AttackStart = 4.0f;
        // Bones are looked up by name, so these strings depend on the bone names of the loaded
        // model; slot 17 strikes with the left wrist and elbow.
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch2";


        // Slot 18 uses the same reaction slots as 17, but deals 6 unblocked damage and strikes
        // with the right ankle and shin.
        set = fighter.animContainer.animSets[18];
        set.hitData.ResultUnBlockedStanding =26;
        set.hitData.ResultBlockedStanding =20;
        set.hitData.ResultUnBlockedCrouching =28;
        set.hitData.ResultBlockedCrouching =28;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 6.0f;
        set.hitData.AttackStart = 4.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        set.sound = "KickPunch2";
    
    }

    /// <summary>
    /// Loads Darlene_2 .xas files into slots 0 to 36 and sets tuning that belongs to the animation,
    /// such as playback speed, crouch state and follow-on slots. Several files fill more than one
    /// slot, and those slots then differ only through settings made here or in the other setup
    /// methods.
    /// </summary>
    public void InitDarlene_Anims(Fighter fighter)
    {
        // Trail offset for attacks; standing attacks 9 and 10 set UseAttackTrailOffset to false.
        fighter.AttackTrailOffset = new Vector3(-1.374f, 3.444f, 4.821f);

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/IdleStanding.xas", 0);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/IdleCrouching.xas", 1);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/Run.xas", 2);
        // Run plays at a timeModifier of 1.5.
        fighter.animContainer.animSets[2].timeModifier = 1.5f;
        

        // All three jump slots share JumpFlip.xas; what sets them apart is the motionVector from
        // the action data: none for 3, +0.8 for 4 and -0.8 for 5.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/JumpFlip.xas", 3);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/JumpFlip.xas", 5);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/JumpFlip.xas", 4);

        fighter.animContainer.animSets[3].timeModifier = 1.5f;
        fighter.animContainer.animSets[5].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].timeModifier = 1.5f;

        // These are the same eJump types the action data assigns to slots 3, 4 and 5.
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

        // The backward step reuses StepForward.xas; only its -0.5 motion vector from the action
        // data makes it move backward.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/StepForward.xas", 6);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/StepForward.xas", 7);

        fighter.animContainer.animSets[6].timeModifier = 2.5f;
        fighter.animContainer.animSets[7].timeModifier = 2.5f;

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/ShadowEvade.xas", 8);

        // The evade in slot 8 has invincibleStart 0 and checkColl false, moves forward at 1.7
        // until time 100, costs 10 energy, waits 5 after ending and plays at 2.0.
        fighter.animContainer.animSets[8].invincibleStart = 0.0f;
        fighter.animContainer.animSets[8].checkColl = false;
        fighter.animContainer.animSets[8].motionVector = new Vector3(0.0f, 0.0f, 1.7f);
        fighter.animContainer.animSets[8].motionVectorTimeEnd = 100.0f;
        fighter.animContainer.animSets[8].energyCost = 10.0f;
        fighter.animContainer.animSets[8].endTimeDelay = 5.0f;
        fighter.animContainer.animSets[8].timeModifier = 2.0f;
        
        // Files go into slots as written here: slot 10 takes HighQuickAttack2.xas and slot 11
        // HighHardAttack1.xas, and in the same way slots 14 and 15 take LowQuickAttack2.xas and
        // LowHardAttack1.xas.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HighQuickAttack1.xas", 9);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HighQuickAttack2.xas", 10);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HighHardAttack1.xas", 11);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HighHardAttack2.xas", 12);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/LowQuickAttack1.xas", 13);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/LowQuickAttack2.xas", 14);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/LowHardAttack1.xas", 15);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/LowHardAttack2.xas", 16);

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/AirQuickAttack1.xas", 17);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/AirQuickAttack2.xas", 18);

        // BlockHigh.xas fills 19 and 20 here and 21 at the end; BlockLow.xas fills 22 and 23 here
        // and 24 at the end.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockHigh.xas", 19);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockHigh.xas", 20);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockLow.xas", 22);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockLow.xas", 23);        

        fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
  
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitHigh.xas", 25);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitHigh.xas", 26); 
        
        // The standing hit reactions play at 0.85, and the crouching ones in 27 and 28 get the
        // same value below.
        fighter.animContainer.animSets[25].timeModifier = 0.85f;
        fighter.animContainer.animSets[26].timeModifier = 0.85f;

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitLow.xas", 27);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitLow.xas", 28);

        fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;

        fighter.animContainer.animSets[27].timeModifier = 0.85f;
        fighter.animContainer.animSets[28].timeModifier = 0.85f;
 
        // Both knock-back slots, 29 and 30, are loaded with false as the third argument and hand
        // over to slot 31 when they finish.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitFlyBack.xas", 29, false);
        fighter.animContainer.animSets[29].nextAnimSet = 31;

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/HitFlyUp.xas", 30, false);
        fighter.animContainer.animSets[30].nextAnimSet = 31;

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/GetupFromFaceUp.xas", 31, false);
        // The getup from slot 31 plays at double speed.
        fighter.animContainer.animSets[31].timeModifier = 2.0f;

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/KO.xas", 32);       

        fighter.LoadAnimSet("Content/Skinned/Darlene_2/Special1.xas", 33);
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/Special2.xas", 34);
        // Special2.xas fills both 34 and 35; InitDarlene_Specials gives them different motion
        // windows, damage, hit counts and energy costs.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/Special2.xas", 35);


        // Slot 36 is typed eMotion with the Hit4 sound; the far AI band gives it a weight of 2.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/Dance1.xas", 36);
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[36].sound = "Hit4";

        // Slots 21 and 24 get the block files too, with no further settings here.
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockHigh.xas", 21);        
        fighter.LoadAnimSet("Content/Skinned/Darlene_2/BlockLow.xas", 24);

        fighter.AttackTrailColor = new Vector4(0, 1, 0, 1);
        // The trail colour and trail lifetime are set once per fighter, after all slots are
        // loaded.
        fighter.AttackTrail1._LifeTime = 3;
    }

    /// <summary>
    /// Adds hit data, motion, invincibility windows and energy costs to special slots 33, 34 and
    /// 35, which every standing attack lists as an interrupt target.
    /// </summary>
    public void InitDarlene_Specials(Fighter fighter)
    {
        XyBoneAnimKeySet set = fighter.animContainer.animSets[33];
        set.interrupts.nbrInterruptAnims = 0;
        set.hitData.ResultUnBlockedStanding = 29;
        // The blocked results are derived from the unblocked ones: 29 - 9 = 20 for standing and 29
        // - 6 = 23 for crouching. Changing an unblocked result therefore also moves its blocked
        // result.
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 9;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 6; ;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 1.0f;
        set.hitData.DamageUnBlocked = 2.5f;
        // Slots 33 and 34 use MaxHits 3 with HitDelay 0.1; slot 35 raises MaxHits to 5.
        set.hitData.MaxHits = 3;
        set.hitData.HitDelay = 0.1f;
        set.hitData.AttackScale = true;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "Metal";
        // Moves forward at 1.75 from time 0 to 60, with invincibility from 0 to 10, and costs 10
        // energy.
        set.motionVector = new Vector3(0.0f, 0.0f, 1.75f);
        set.motionVectorStart = 0.0f;
        set.motionVectorTimeEnd = 60.0f;
        set.invincibleStart = 0.0f;
        set.invincibleEnd = 10.0f;
        set.energyCost = 10.0f;

        // Same reaction slots as 33, with 4 unblocked damage and both ankles as the striking
        // parts.
        set = fighter.animContainer.animSets[34];
        set.hitData.MaxHits = 3;
        set.hitData.HitDelay = 0.1f;
        set.hitData.DamageBlocked = 1.0f;
        set.hitData.DamageUnBlocked = 4.0f;
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 9;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 6; ;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.AttackStart = 4.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Ankle");
        set.sound = "Metal";
        // Motion of 0.95 is applied only between times 8 and 16.
        set.motionVector = new Vector3(0.0f, 0.0f, 0.95f);
        set.motionVectorTimeEnd = 16.0f;
        set.motionVectorStart = 8.0f;
        // Slot 34 turns slowTimeOnHit off, while slot 35 turns it on and also sets
        // setSlowTimeAtStart.
        set.slowTimeOnHit = false;
        set.invincibleStart = 0.0f;
        set.invincibleEnd = 8.0f;
        set.energyCost = 10.0f;

        // The strongest special: 8 unblocked damage, 5 hits and an energy cost of 30, three times
        // that of 33 or 34.
        set = fighter.animContainer.animSets[35];
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 9;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 6;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.AttackStart = 4.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Ankle");
        set.hitData.DamageBlocked = 1.0f;
        set.hitData.DamageUnBlocked = 8.0f;
        set.hitData.MaxHits = 5;
        set.hitData.HitDelay = 0.1f;
        set.sound = "Metal";
        // AttackStart ends at 8.0, the value assigned last.
        set.hitData.AttackStart = 8.0f;
        set.invincibleStart = 0f;
        set.invincibleEnd = 10.0f;
        set.motionVector = new Vector3(0.0f, 0.0f, 0.95f);
        set.motionVectorTimeEnd = 20.0f;
        set.motionVectorStart = 10.0f;
        set.slowTimeOnHit = true;
        set.setSlowTimeAtStart = true;
        set.energyCost = 30.0f;
    }

    /// <summary>
    /// Weights each move for the AI in three distance bands (far, middle, close). Within each band,
    /// the weights go to moves by slot number.
    /// </summary>
    public void InitDarlene_AITendencies(Fighter fighter)
    {
        // The counter is passed by ref, so each SetDicisionRange call sees the value left by the
        // call before.
        int currentNbrDecisions = 0;
        // AirCounter is set to 12 for this fighter.
        fighter.AIControl.AirCounter = 12;
        //========far tendencies=====================================
        fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(1, ref currentNbrDecisions);   
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref currentNbrDecisions);

        // OverallRange takes whatever value the counter holds after the far band's last call.
        fighter.AIControl.Tendency.FarTendencies.OverallRange = currentNbrDecisions;


        //========middle tendencies=====================================
        currentNbrDecisions = 0;
        // Middle band weights sum to 31: 4 for each special, 1 for the evade, 2 for the forward
        // step, 6 for jump 4 and 10 for the run.
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(4, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(4, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(4, ref currentNbrDecisions);   
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref currentNbrDecisions);
        fighter.AIControl.Tendency.MidTendencies.OverallRange = currentNbrDecisions;

        //========close tendencies=====================================
        currentNbrDecisions = 0;
        // Close band weights sum to 72. The first quick attacks, 9 and 13, weigh 10 each, the
        // other ground attacks 5 each, and the steps and jumps 2 each.
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref currentNbrDecisions); 
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(1, ref currentNbrDecisions);       
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref currentNbrDecisions);
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = currentNbrDecisions;

    }
    
    /// <summary>
    /// The body is empty, so calling it changes neither the fighter nor the projectile manager.
    /// </summary>
    public void UpdateDarleneSpecial(Fighter fighter, XyProjectileManager projMan)
    {
    }

    /// <summary>
    /// Sets up ground attacks 9 to 12 as a chain. Each attack can be cut only into the attacks
    /// after it or into the specials, and the two harder slots knock the target further.
    /// </summary>
    public void InitDarlene_StandingAttacks(Fighter fighter)
    {
        //=====HighQuickAttack1============================================
        XyBoneAnimKeySet set = fighter.animContainer.animSets[9];
        // From time 8, slot 9 can be cut into slots 10, 11 or 12 or any special; the count of 6
        // matches the entries [0] through [5].
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8.0f;
        set.interrupts.interrupAnims[0] = 10;
        set.interrupts.interrupAnims[1] = 11;
        set.interrupts.interrupAnims[2] = 12;
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;
        set.hitData.ResultUnBlockedStanding = 25;
        // 25 - 6 = 19 and 27 - 5 = 22 give the high and low block slots; the offsets keep each
        // blocked result tied to its unblocked one.
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 6;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 5;
        set.hitData.ResultUnBlockedAir = 25;
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5.0f;
        set.hitData.AttackStart = 2.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4.0f;
        // A small negative z HitVector: -0.2 for slots 9 and 10 and -0.3 for slots 11 and 12.
        set.hitData.HitVector = new Vector3(0.0f, 0.0f, -0.2f);
        set.UseAttackTrailOffset = false;

        //==========================================================================

        set = fighter.animContainer.animSets[10];
        // From time 10, slot 10 can be cut only into 11, 12 and the specials, which gives 5
        // entries.
        set.interrupts.nbrInterruptAnims = 5;
        set.interrupts.interruptStart = 10.0f;
        set.interrupts.interrupAnims[0] = 11;
        set.interrupts.interrupAnims[1] = 12;
        set.interrupts.interrupAnims[2] = 33;
        set.interrupts.interrupAnims[3] = 34;
        set.interrupts.interrupAnims[4] = 35;
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 6;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 5;
        set.hitData.ResultUnBlockedAir = 25;
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin") ;
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4.0f;
        set.endTimeDelay = 4.0f;
        set.hitData.HitVector = new Vector3(0.0f, 0.0f, -0.2f);
        set.UseAttackTrailOffset = false;

        //========================================================================================

        set = fighter.animContainer.animSets[11];
        // Slots 11 and 12 can be cut only into the three specials.
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10.0f;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // The hard reactions are 26 and 28, so the blocks land on 26 - 6 = 20 and 28 - 5 = 23.
        set.hitData.ResultUnBlockedStanding = 26;
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 6;
        set.hitData.ResultUnBlockedCrouching = 28;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 5; ;
        set.hitData.ResultUnBlockedAir = 26;
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 8.0f;
        set.hitData.AttackStart = 2.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4.0f;
        set.hitData.HitVector = new Vector3(0.0f, 0.0f, -0.3f);
        // Slots 11 and 12 play slightly slower, at 0.9.
        set.timeModifier = 0.9f;
        //=====================================================================

        set = fighter.animContainer.animSets[12];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10.0f;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // Slot 12 sends every unblocked outcome to the spin knock-back 29, while blocks still go
        // to 20 and 23.
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = set.hitData.ResultUnBlockedStanding - 9;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = set.hitData.ResultUnBlockedCrouching - 6; ;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0.0f;
        // 12 unblocked damage, the most of the four standing attacks.
        set.hitData.DamageUnBlocked = 12.0f;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4.0f;
        set.endTimeDelay = 4.0f;
        set.hitData.HitVector = new Vector3(0.0f, 0.0f, -0.3f);
        set.timeModifier = 0.9f;

    }


}
