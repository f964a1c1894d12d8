 /*
  * Sets up the Vincent fighter's moves on a Fighter. It loads animation files into numbered
  * animContainer slots, then tags each slot with its move type, motion, interrupts, sounds and hit
  * data. It also weights the AI's choice of actions at three ranges and emits a whirlwind
  * projectile during one special. Every method shares one rule: a slot number such as 20 or 29
  * means the same animation wherever it appears, whether as a load target, an interrupt entry or a
  * hit reaction named in hitData. InitVincent_Anims fills the slots from files. The ActionData,
  * Specials and StandingAttacks methods tune those same slots. UpdateVincentSpecial watches slot
  * 34 and its time on each call.
  */
 using Microsoft.Xna.Framework;
 using Microsoft.Xna.Framework.Graphics;
 using Microsoft.Xna.Framework.Input;
 using XyAnimSpace;
 using XyObjectSpace;

    public partial class FighterInit 
    {

	/// <summary>
	/// Tags the slots with their move type and per-move behaviour. It then passes standing and
	/// crouching attacks to their own methods and fills in hit data for the two air attacks, 17 and
	/// 18. Every write is by slot index, so each number must match the file that InitVincent_Anims
	/// loads into that slot.
	/// </summary>
	public void InitMax_ActionData(Fighter fighter)
	{
		// This speed applies to the whole fighter and is separate from the per-slot timeModifier
		// values set in InitVincent_Anims.
		fighter.animSpeed = 0.8f;

			
			//idle
			fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
			// Idle, walk and step slots use -1 as their interrupt count. The air attacks use 0,
			// and the jumps and attacks use positive counts that match the number of interrupAnims
			// entries they fill.
			fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
			fighter.animContainer.animSets[0].allowSetFacing = true;

			fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
			fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
			fighter.animContainer.animSets[1].allowSetFacing = true;
			// Slot 1 differs from slot 0 only in its crouching state; IdleCrouching.xas is loaded
			// into it.
			fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

			//walk
			fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
			fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
			// Forward along local z at 1.8 for the walk slot, which plays Run.xas at timeModifier
			// 1.5.
			fighter.animContainer.animSets[2].motionVector = new Vector3( 0, 0,1.8f);


			//jump
			fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
			// Two interrupt entries follow, so from time 10 a jump can switch into air attack 17
			// or 18.
			fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
			fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
			fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;	
			fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;		
			// Slot 4 drifts forward at 0.8 and slot 5 backward at -0.8, each until time 20. All
			// three jump slots play the same Jump.xas.
			fighter.animContainer.animSets[4].motionVector = new Vector3(0, 0, 0.8f);
			fighter.animContainer.animSets[4].motionVectorTimeEnd = 20;
			fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;

			fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
			fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
			fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
			fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;	
			fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;			
			fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
			fighter.animContainer.animSets[5].motionVectorTimeEnd = 20;
			fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;

			// Slot 3 gets the same interrupts and air state as slots 4 and 5 but no motionVector,
			// so it is the jump without a drift set here.
			fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
			fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
			fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
			fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;	
			fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;		
			fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;


			//step
			fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
			// Step slots 6 and 7 mirror each other at +0.5 and -0.5 and loop; InitVincent_Anims
			// plays both at timeModifier 2.5.
			fighter.animContainer.animSets[6].motionVector = new Vector3(0,0, 0.5f );
			fighter.animContainer.animSets[6].allowSetFacing = true;
			fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
			fighter.animContainer.animSets[6].looping = true;

			fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
			fighter.animContainer.animSets[7].motionVector = new Vector3(0,0, -0.5f );
			fighter.animContainer.animSets[7].allowSetFacing = true;
			fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
			fighter.animContainer.animSets[7].looping = true;

			//overall punches (standing)
			fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh ;
			
			// Slots 9 to 12 are typed as high attacks and 13 to 16 as low; their hit data is
			// filled by the attack methods called further down.
			fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;

			fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;

			fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;

			fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;

		
			fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;
		

			fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
		

			fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;
			

		
			fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;
			fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
			// Both air attacks set posFollowBase and usePosAnim and have no interrupt entries.
			fighter.animContainer.animSets[17].posFollowBase=true;
			fighter.animContainer.animSets[17].usePosAnim = true;
			fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;

			fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
			fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
			fighter.animContainer.animSets[18].posFollowBase=true;
			fighter.animContainer.animSets[18].usePosAnim = true;
			fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;

			//block standing
			fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
			// Slots 19 and 20 both play BlockHigh.xas, at timeModifier 0.5 and 0.25. Attack hit
			// data sends light blocked hits to 19 and harder ones (11, 12, 17, 18, 33, 35) to 20.
			fighter.animContainer.animSets[19].sound = "BlockLight";
			fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
			fighter.animContainer.animSets[20].sound = "BlockLight";

			//blocking crouching
			fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
			// Crouching blocks pair the same way: quick attacks 9 and 10 send the defender to 22,
			// and hard attacks and specials send them to 23.
			fighter.animContainer.animSets[22].sound="BlockLight";

			fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
			fighter.animContainer.animSets[23].sound = "BlockLight";


			//high hit reaction
			fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
			// Reactions come in light and hard pairs: 25 and 27 play HighHitLight and LowHitLight,
			// 26 and 28 the hard files, each chosen through the ResultUnBlocked fields of an
			// attack.
			fighter.animContainer.animSets[25].sound = "HitLight";
			fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
			fighter.animContainer.animSets[26].sound = "HitHard";

			//low hit reaction
			fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
			fighter.animContainer.animSets[27].sound = "HitLight";
			fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
			fighter.animContainer.animSets[28].sound = "HitHard";


			//fly up or back
			fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
			fighter.animContainer.animSets[29].sound="HitKO";
			// Knockdown slot 29 pushes the fighter back at -0.8 until time 22. InitVincent_Anims
			// points both 29 and 30 at get-up slot 31 through nextAnimSet.
			fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
			fighter.animContainer.animSets[29].motionVectorTimeEnd = 22;
			fighter.animContainer.animSets[29].invincibleStart = 60f; //we dont want to allow blocks when we are flying out
			fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;

			fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
			fighter.animContainer.animSets[30].sound = "HitKO";
			fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
			fighter.animContainer.animSets[30].motionVectorTimeEnd = 22;
			fighter.animContainer.animSets[30].invincibleStart = 60f; //we dont want to allow blocks when we are flying out
			fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;


			//Get Up
			fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
			// Get-up is invincible from time 0 and plays at timeModifier 2.
			fighter.animContainer.animSets[31].invincibleStart = 0f;

			//specials
			fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
			

			// Specials 33 to 35 are typed as high attacks; their hit data, motion, invincible
			// windows and energy costs come from InitVincent_Specials.
			fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
			
			fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;
			

		
			
                    
			InitMax_StandingAttacks(fighter);
			InitMax_CrouchingAttacks(fighter);
			
			XyBoneAnimKeySet set;

			set = fighter.animContainer.animSets[17];
			// Trace for air attack 17. An unblocked standing target plays 26 (HighHitHard) and a
			// blocking one plays 20. A crouching target plays 28 (LowHitHard) in both cases, and
			// an airborne target is knocked into 29 (HitFlyBack). The attack deals 8 unblocked and
			// 0 blocked from time 4, using the left wrist and elbow as hit bones.
			set.hitData.ResultUnBlockedStanding = 26;
			set.hitData.ResultBlockedStanding = 20;
			set.hitData.ResultUnBlockedCrouching = 28;
			set.hitData.ResultBlockedCrouching = 28;
			set.hitData.ResultUnBlockedAir = 29;
			set.hitData.DamageBlocked = 0f;
			set.hitData.DamageUnBlocked = 8f;
			set.hitData.AttackStart = 4.0f;
			set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
			set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
			set.sound = "KickPunch2";

			set = fighter.animContainer.animSets[18];
			set.hitData.ResultUnBlockedStanding = 26;
			set.hitData.ResultBlockedStanding = 20;
			set.hitData.ResultUnBlockedCrouching = 28;
			set.hitData.ResultBlockedCrouching = 28;
			set.hitData.ResultUnBlockedAir = 29;
			set.hitData.DamageBlocked = 0f;
			// Slot 18 uses the same reactions as 17 but deals 6 and strikes with the left ankle
			// and shin.
			set.hitData.DamageUnBlocked = 6f;
			set.hitData.AttackStart = 4.0f;
			set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
			set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
			set.sound = "KickPunch2";




	}

	/// <summary>
	/// Loads each Vincent_2 animation file into its numbered slot and sets playback speeds,
	/// crouching states, the ground roll and the chaining of knockdowns. One file can fill several
	/// slots, as Jump.xas does for 3, 4 and 5, so each copy can carry its own settings. The third
	/// argument is false only for slots 29, 30 and 31.
	/// </summary>
	public void InitVincent_Anims(Fighter fighter)
	{
		
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/IdleStanding.xas", 0, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/IdleCrouching.xas", 1, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Run.xas", 2, true);
		// timeModifier values in this method range from 0.25 for the hard blocks to 2.5 for the
		// steps.
		fighter.animContainer.animSets[2].timeModifier = 1.5f;
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Jump.xas", 3, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Jump.xas", 5, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Jump.xas", 4, true);
		
		fighter.animContainer.animSets[3].timeModifier = 1.5f;
		fighter.animContainer.animSets[5].timeModifier = 1.5f;
		fighter.animContainer.animSets[4].timeModifier = 1.5f;
		// InitMax_ActionData writes the same eJump types to these slots, so the outcome matches
		// whichever method writes last.
		fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
		fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
		fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/StepForward.xas", 6, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/StepBackward.xas", 7, true);

		fighter.animContainer.animSets[6].timeModifier = 2.5f;
		fighter.animContainer.animSets[7].timeModifier = 2.5f;

		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/GroundRoll.xas", 8, true);
		// The ground roll is invincible from time 0, skips collision checks and moves forward at
		// 1.0 until time 100. It costs 10 energy and has an endTimeDelay of 5.
		fighter.animContainer.animSets[8].invincibleStart = 0f;
		fighter.animContainer.animSets[8].checkColl = false;
		fighter.animContainer.animSets[8].motionVector = new Vector3(0,0,1.0f);
		fighter.animContainer.animSets[8].timeModifier = 1.5f;
		fighter.animContainer.animSets[8].motionVectorTimeEnd = 100;
		fighter.animContainer.animSets[8].energyCost = 10;
		fighter.animContainer.animSets[8].endTimeDelay = 5;

	

		// High attacks fill slots 9 to 12 and low attacks 13 to 16; InitVincent_StandingAttacks
		// gives 9 to 12 their chains and hit data.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighQuickAttack1.xas", 9, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighQuickAttack2.xas", 10, true);


		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighHardAttack1.xas", 11, true);
		
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighHardAttack2.xas", 12, true);

		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowQuickAttack1.xas", 13, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowQuickAttack2.xas", 14, true);


		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowHardAttack1.xas", 15, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowHardAttack2.xas", 16, true);

		
		// Air attacks 17 and 18 are the interrupt targets listed by jump slots 3, 4 and 5.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/AirQuickAttack1.xas", 17, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/AirQuickAttack2.xas", 18, true);


		//block standing
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockHigh.xas", 19, true);
		// Two copies of BlockHigh.xas let the light block (19) and the hard block (20) run at
		// different speeds.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockHigh.xas", 20, true);
		
		fighter.animContainer.animSets[19].timeModifier = 0.5f;
		fighter.animContainer.animSets[20].timeModifier = 0.25f;

		//blocking crouching
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockLow.xas", 22, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockLow.xas", 23, true);
		// Both low blocks must be marked crouching, because attacks pick them as the blocked
		// result for a crouching target.
		fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
		fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;

		fighter.animContainer.animSets[22].timeModifier = 0.5f;
		fighter.animContainer.animSets[23].timeModifier = 0.25f;


		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighHitLight.xas", 25, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HighHitHard.xas", 26, true);
		fighter.animContainer.animSets[25].timeModifier = 0.85f;
		fighter.animContainer.animSets[26].timeModifier = 0.85f;

		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowHitLight.xas", 27, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/LowHitHard.xas", 28, true);
		fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
		fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;

		fighter.animContainer.animSets[27].timeModifier = 0.85f;
		fighter.animContainer.animSets[28].timeModifier = 0.85f;

		// Both knockdowns name 31 as nextAnimSet, so HitFlyBack and HitFlyUp each lead on to
		// Getup_FromFaceUp.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HitFlyBack.xas", 29, false);
		fighter.animContainer.animSets[29].nextAnimSet = 31;
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/HitFlyUp.xas", 30, false);
		fighter.animContainer.animSets[30].nextAnimSet = 31;
		
		
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Getup_FromFaceUp.xas", 31, false);
		fighter.animContainer.animSets[31].timeModifier = 2;

		// KO.xas in slot 32 gets no further settings in this file.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/KO.xas", 32, true);

		//specials
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Special1_WhirlWind.xas", 34, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Special2_SpinningFists.xas", 33, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/Special2_SpinningFists.xas", 35, true);


        // AtArms in slot 36 is a motion move with the Hit1 sound; the number 36 also carries
        // weight 2 in the far-range AI table.
        fighter.LoadAnimSet ( "Content/Skinned/Vincent_2/AtArms.xas", 36, true);
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[36].sound = "Hit1";
		// Slots 21 and 24 take third copies of the block files with no further settings here.
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockHigh.xas", 21, true);
		fighter.LoadAnimSet ("Content/Skinned/Vincent_2/BlockLow.xas", 24, true);

		// All four components set to 1 for the attack trail colour.
		fighter.AttackTrailColor = new Vector4(1,1,1,1);
	}


	/// <summary>
	/// Loads the projectile model and tunes specials 33 to 35: hit counts and delays, hit bones,
	/// forward motion, invincible windows and energy costs. Slot 33's hit data is also the template
	/// that UpdateVincentSpecial copies for its projectile. Edits to it here therefore affect both
	/// the move and the projectile.
	/// </summary>
	public void InitVincent_Specials(Fighter fighter)
	{
		 // VincentProj is the model passed to AddProjectile in UpdateVincentSpecial, so this load
		 // should run before slot 34 first plays.
		 VincentProj.LoadStatic("Content/Static/WhirlWind.xto");
			XyBoneAnimKeySet set;

			set = fighter.animContainer.animSets[33];
			// No interrupt entries, so this special lists nothing to switch into.
			set.interrupts.nbrInterruptAnims = 0;
			set.hitData.ResultUnBlockedStanding = 29;
			set.hitData.ResultBlockedStanding = 20;
			set.hitData.ResultUnBlockedCrouching = 29;
			set.hitData.ResultBlockedCrouching = 23;
			set.hitData.ResultUnBlockedAir = 29;
			set.hitData.DamageBlocked = 1f;
			set.hitData.DamageUnBlocked = 5f;
			// Up to 3 hits with HitDelay 0.3, each dealing 5 unblocked or 1 blocked, for at most
			// 15 unblocked. Unblocked standing, crouching and airborne targets all go to 29
			// (HitFlyBack).
			set.hitData.MaxHits =  3;
			set.hitData.HitDelay  = 0.3f;
			set.hitData.AttackScale = true;
			set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
			set.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
			set.sound = "WhirlWind";
			// Moves forward at 0.75 from time 3 to 20, is invincible from 0 to 14 and costs 10
			// energy.
			set.motionVector=new Vector3(0, 0, 0.75f);
			set.motionVectorTimeEnd = 20;
			set.motionVectorStart = 3;
			set.invincibleStart = 0;
			set.invincibleEnd = 14;
			set.energyCost = 10;
			
			set = fighter.animContainer.animSets[34];
			// MaxHits is 0 and both attack bones are -1 rather than a GetBone result. Slot 34 is
			// also the slot for which UpdateVincentSpecial emits the whirlwind projectile.
			set.hitData.MaxHits = 0;
			set.hitData.HitDelay = 0.05f;
			set.hitData.DamageBlocked = 1f;
			set.hitData.DamageUnBlocked = 4f;
			set.hitData.AttackStart = 4f;
			set.hitData.AttackPart1 = -1;
			set.hitData.AttackPart2 = -1;
			set.sound = "WhirlWindShort";
			set.motionVectorTimeEnd = 8;
			// slowTimeOnHit is off for 34 and on for 35, which also sets slow time at its start.
			set.slowTimeOnHit = false;
			set.energyCost = 10;



			set = fighter.animContainer.animSets[35];
			set.hitData.ResultUnBlockedStanding = 29;
			set.hitData.ResultBlockedStanding = 20;
			set.hitData.ResultUnBlockedCrouching = 29;
			set.hitData.ResultBlockedCrouching = 23;
			set.hitData.ResultUnBlockedAir = 29;
			set.hitData.DamageBlocked = 1f;
			set.hitData.DamageUnBlocked = 6f;
			// Six hits with HitDelay 0.3 at 6 each, with a forward HitVector of 0.3 z, attacking
			// from time 0. The worst case is 6 × 6 = 36 unblocked or 6 × 1 = 6 blocked, for 30
			// energy.
			set.hitData.MaxHits = 6;
			set.hitData.HitDelay = 0.3f;
			set.hitData.HitVector = new Vector3(0, 0, 0.3f);
			set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
			set.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
			set.sound = "WhirlWind";
			set.hitData.AttackStart = 0f;
			set.invincibleStart = 0;
			set.invincibleEnd = 14;
			set.motionVector=new Vector3(0,0,0.75f);
			set.motionVectorStart = 3;
			set.motionVectorTimeEnd = 20;
			set.slowTimeOnHit = true;
			set.setSlowTimeAtStart = true;
			set.energyCost = 30;
	}
	/// <summary>
	/// Builds three weighted action tables, for far, mid and close range. offset is passed by
	/// reference through each SetDicisionRange call, and its final value becomes that table's
	/// OverallRange. It is reset to 0 before each table so the tables do not share a running total.
	/// </summary>
	public void InitVincent_AITendencies(Fighter fighter)
	{

		int offset = 0;

		// AirCounter is set to 34, the same number as the slot WhirlWind.xas is loaded into.
		fighter.AIControl.AirCounter = 34;
		fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(4, ref offset);
		fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref offset);
		// If each call advances offset by its weight, the far table ends at 4 + 2 + 2 + 10 = 18,
		// and action 2 takes 10 of those 18.
		fighter.AIControl.Tendency.FarTendencies.OverallRange = offset;

		offset = 0;
		fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(1, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(1, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(1, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref offset);
		fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref offset);
		// The mid-range weights sum to 1 + 1 + 1 + 1 + 2 + 6 + 10 = 22 under the same
		// accumulation.
		fighter.AIControl.Tendency.MidTendencies.OverallRange = offset;

		offset = 0;
		// Of the three tables, only the close table lists attack numbers 9 to 16, step 7 and jumps
		// 3 and 5.
		fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(1, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref offset);
		fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref offset);
		// The close weights sum to 72, with actions 9 and 13 at 10 each.
		fighter.AIControl.Tendency.CloseTendencies.OverallRange = offset;
	}


	/// <summary>
	/// Emits a whirlwind projectile while slot 34 plays, once its time reaches 5 and
	/// nbrProjectileEmitted is still 0. It then increments the counter, so later calls skip for as
	/// long as the counter stays above 0.
	/// </summary>
	public void UpdateVincentSpecial(Fighter fighter, XyProjectileManager projMan)
	{
		 if (fighter.animContainer.currentSet == 34)
                {
                    if (fighter.animContainer.time >= 5 &&  fighter.nbrProjectileEmitted == 0)
                    {
                        // Local forward (0,0,1) rotated by the fighter's matrix gives the facing
                        // direction, used both as the launch direction and as the spawn offset.
                        Vector3 vec = new Vector3(0,0,1);
                        vec = fighter.matrix.Rotate( vec );
						
                        XyHitData attackData;
                        attackData.MaxHits = 1;
                        attackData.NbrHits = 0;
                        attackData.LastHitTime = 0;
                        attackData.DamageBlocked = 1;
                        attackData.DamageUnBlocked = 8;
                        attackData.HitVector = new Vector3(0,0,-0.4f);
						XyHitData attackData2;
						// XyHitData is a value type, since its fields are assigned without
						// construction. This copy can therefore be changed below without altering
						// slot 33's own hit data.
						attackData2 = fighter.animContainer.animSets[33].hitData;

						// The projectile keeps slot 33's damage, MaxHits and HitDelay (5
						// unblocked, 1 blocked, up to 3 hits). It replaces the 29 knockdown
						// results with hard reactions 26 for standing and airborne targets and 28
						// for crouching ones.
						attackData2.ResultUnBlockedStanding = 26;
						attackData2.ResultBlockedStanding = 20;
						attackData2.ResultUnBlockedCrouching = 28;
						attackData2.ResultBlockedCrouching = 23;
						attackData2.ResultUnBlockedAir = 26;

                        Vector3 fd = new Vector3(1, 4, 1);
                        // The spawn point is 3 up and 5 along the facing direction, so a fighter
                        // at the origin facing +z launches from (0, 3, 5).
                        projMan.AddProjectile(fd, 0.16f, 60, vec, VincentProj,  fighter.posOrient.position  + new Vector3(0, 3, 0) + vec * 5 , fighter, attackData2, new Vector3(0, 1.1f, 0));
                        fighter.nbrProjectileEmitted++;
                    }
					
                }
	}

	/// <summary>
	/// Gives standing attacks 9 to 12 their chain lists and hit data. Quick attack 9 opens at time
	/// 8 into 10, 11, 12 and all three specials, and 10 opens at time 10 into 11, 12 and the
	/// specials. Hard attacks 11 and 12 list only specials 33 to 35. Unblocked damage rises 5, 5,
	/// 8, 12, and blocked damage is 0 for each.
	/// </summary>
	public void InitVincent_StandingAttacks(Fighter fighter)
	{
		XyBoneAnimKeySet set;
		set = fighter.animContainer.animSets[9];
		set.interrupts.nbrInterruptAnims = 6;
		set.interrupts.interruptStart = 8.0f;
		set.interrupts.interrupAnims[0]	= 10;
		set.interrupts.interrupAnims[1]	= 11;
		set.interrupts.interrupAnims[2]	= 12;
		set.interrupts.interrupAnims[3]	= 33;
		set.interrupts.interrupAnims[4]	= 34;
		set.interrupts.interrupAnims[5]	= 35;
		// Quick hits send the target to light reactions 25 or 27 and light blocks 19 or 22, and
		// map an airborne target to 25.
		set.hitData.ResultUnBlockedStanding = 25;
		set.hitData.ResultBlockedStanding = 19;
		set.hitData.ResultUnBlockedCrouching = 27;
		set.hitData.ResultBlockedCrouching = 22;
		set.hitData.ResultUnBlockedAir = 25;
		set.hitData.DamageBlocked = 0f;
		set.hitData.DamageUnBlocked = 5f;
		set.hitData.AttackStart = 2.0f;
		set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
		set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
		set.sound = "KickPunch1";
		// All four standing attacks share an endTimeDelay of 4.
		set.endTimeDelay = 4;

		// Quick attacks push with a -0.2 z HitVector and hard ones with -0.3.
		set.hitData.HitVector = new Vector3(0, 0, -0.2f);

		set = fighter.animContainer.animSets[11];
		set.interrupts.nbrInterruptAnims = 3;
		set.interrupts.interruptStart = 10.0f;
		set.interrupts.interrupAnims[0]	= 33;
		set.interrupts.interrupAnims[1]	= 34;
		set.interrupts.interrupAnims[2]	= 35;
		set.hitData.ResultUnBlockedStanding = 26;
		set.hitData.ResultBlockedStanding = 20;
		set.hitData.ResultUnBlockedCrouching = 28;
		set.hitData.ResultBlockedCrouching = 23;
		set.hitData.ResultUnBlockedAir = 26;
		set.hitData.DamageBlocked = 0f;
		set.hitData.DamageUnBlocked = 8f;
		set.hitData.AttackStart = 2.0f;
		set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
		set.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
		set.sound = "KickPunch1";
		set.endTimeDelay = 4;
		set.hitData.HitVector = new Vector3(0, 0, -0.3f);
		// Hard attacks 11 and 12 play at timeModifier 0.9.
		set.timeModifier = 0.9f;
			
		set = fighter.animContainer.animSets[10];
		set.interrupts.nbrInterruptAnims = 5;
		set.interrupts.interruptStart = 10.0f;
		set.interrupts.interrupAnims[0]	= 11;
		set.interrupts.interrupAnims[1]	= 12;
		set.interrupts.interrupAnims[2]	= 33;
		set.interrupts.interrupAnims[3]	= 34;
		set.interrupts.interrupAnims[4]	= 35;
		set.hitData.ResultUnBlockedStanding = 25;
		set.hitData.ResultBlockedStanding = 19;
		set.hitData.ResultUnBlockedCrouching = 27;
		set.hitData.ResultBlockedCrouching = 22;
		set.hitData.ResultUnBlockedAir = 25;
		set.hitData.DamageBlocked = 0f;
		set.hitData.DamageUnBlocked = 5f;
		// Attack 10 hits with the left ankle and shin from time 4, later than the punches, which
		// start at 2.
		set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
		set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
		set.sound = "KickPunch1";
		set.hitData.AttackStart = 4.0f;
		set.endTimeDelay = 4;
		set.hitData.HitVector = new Vector3(0, 0, -0.2f);


		set = fighter.animContainer.animSets[12];
		set.interrupts.nbrInterruptAnims = 3;
		set.interrupts.interruptStart = 10.0f;
		set.interrupts.interrupAnims[0]	= 33;
		set.interrupts.interrupAnims[1]	= 34;
		set.interrupts.interrupAnims[2]	= 35;
		// Hard attack 12 knocks an unblocked target into 29 whether standing, crouching or
		// airborne, for 12 damage.
		set.hitData.ResultUnBlockedStanding = 29;
		set.hitData.ResultBlockedStanding = 20;
		set.hitData.ResultUnBlockedCrouching = 29;
		set.hitData.ResultBlockedCrouching = 23;
		set.hitData.ResultUnBlockedAir = 29;
		set.hitData.DamageBlocked = 0f;
		set.hitData.DamageUnBlocked = 12f;
		set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
		set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
		set.sound = "KickPunch1";
		set.hitData.AttackStart = 4.0f;
		set.endTimeDelay = 4;
		set.hitData.HitVector = new Vector3(0, 0, -0.3f);
		set.timeModifier = 0.9f;
	}

}
