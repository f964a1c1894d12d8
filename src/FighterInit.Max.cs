/*
 * Sets up the fighter Max and runs his projectile special. InitMax_Anims loads Max's animation
 * files into the fighter's animContainer slots and tunes them. InitMax_Specials and the two attack
 * methods then set hit results, damage, bones and combo interrupts on those slots, and
 * InitMax_AITendencies fills the AI's weighted action choices for far, mid and close range.
 * UpdateMax_Special checks the current set and its time on each call and hands the MaxProj model,
 * which InitMax_Specials loads, to the projectile manager. InitMax_Anims therefore comes before
 * the other Init methods, and InitMax_Specials comes before UpdateMax_Special.
 */
using XyObjectSpace;
using Microsoft.Xna.Framework;
using XyAnimSpace;



public partial class FighterInit 
    {


        /// <summary>
        /// Loads each key set file into an animConsts slot and then adjusts that slot's fields.
        /// Each adjustment comes after the LoadAnimSet call for its slot; moving one ahead of its
        /// load would act on whatever the slot held before. The third LoadAnimSet argument is true
        /// for every set except FLY_HIT_BACK, FLY_HIT_UP and LAY_FACE_DOWN.
        /// </summary>
        public void InitMax_Anims(Fighter fighter)
        {
          
            // The two idle sets are loaded with no further changes, so they keep whatever defaults
            // LoadAnimSet gives them.
            fighter.LoadAnimSet("Content/Skinned/Max_2/IdleStanding.xas", animConsts.IDLE_STANDING,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/IdleCrouching.xas", animConsts.IDLE_CROUCHING,true);

            fighter.LoadAnimSet("Content/Skinned/Max_2/Run.xas", animConsts.RUN_FORWARD,true);
            // Only the slot's timeModifier changes here; the running file is shared by no other
            // slot.
            fighter.animContainer.animSets[animConsts.RUN_FORWARD].timeModifier = 1.5f;

            // The same Jump.xas file fills three slots. Each slot is then set separately, so a
            // change meant for all jumps has to be made on all three.
            fighter.LoadAnimSet("Content/Skinned/Max_2/Jump.xas",animConsts.JUMP_UP,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/Jump.xas",animConsts.JUMP_FORWARD,true);            
            fighter.LoadAnimSet("Content/Skinned/Max_2/Jump.xas", animConsts.JUMP_BACKWARD,true);
            // All three jump slots get the same 1.5 modifier, matching RUN_FORWARD.
            fighter.animContainer.animSets[animConsts.JUMP_UP].timeModifier = 1.5f;
            fighter.animContainer.animSets[animConsts.JUMP_FORWARD].timeModifier = 1.5f;
            fighter.animContainer.animSets[animConsts.JUMP_BACKWARD].timeModifier = 1.5f;

            // Marks the three jump slots with the eJump anim type, which the idle, run and step
            // sets are not given here.
            fighter.animContainer.animSets[animConsts.JUMP_BACKWARD].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[animConsts.JUMP_FORWARD].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[animConsts.JUMP_UP].animType = XyAnimType.eJump;

            fighter.LoadAnimSet("Content/Skinned/Max_2/StepForward.xas", animConsts.STEP_FORWARD,true);            
            fighter.LoadAnimSet("Content/Skinned/Max_2/StepBackward.xas", animConsts.STEP_BACKWARD,true);
            // The step sets get 2.5, the largest timeModifier in this method; the blocks use 0.5
            // or 0.25 and the hit reactions 0.85.
            fighter.animContainer.animSets[animConsts.STEP_FORWARD].timeModifier = 2.5f;
            fighter.animContainer.animSets[animConsts.STEP_BACKWARD].timeModifier = 2.5f;
            
            // The PUNCH_DUCK_FORWARDS slot plays the ground roll file, and the AI tables below
            // pick it by this slot name.
            fighter.LoadAnimSet("Content/Skinned/Max_2/GroundRoll.xas", animConsts.PUNCH_DUCK_FORWARDS,true);
            // The roll starts invincible at time 0 and has collision checks turned off.
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].invincibleStart = 0;
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].checkColl = false;
            // Moves along local +Z with a motion vector of (0,0,1) until motionVectorTimeEnd of
            // 100, costs 10 energy and waits 5 after it ends.
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].motionVector = new Vector3(0,0,1);
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].timeModifier = 1.5f;
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].motionVectorTimeEnd = 100;
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].energyCost = 10;
            fighter.animContainer.animSets[animConsts.PUNCH_DUCK_FORWARDS].endTimeDelay = 5;


            // The ten attack sets are loaded with defaults here; InitMax_StandingAttacks,
            // InitMax_CrouchingAttacks and InitMax_Specials set their hit data and interrupts
            // later on these same slots.
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighQuickAttack1.xas", animConsts.HIGH_QUICK_ATTACK1,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighQuickAttack2.xas", animConsts.HIGH_QUICK_ATTACK2,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighHardAttack1.xas", animConsts.HIGH_HARD_ATTACK1,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighHardAttack2.xas", animConsts.HIGH_HARD_ATTACK2,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowQuickAttack1.xas", animConsts.LOW_QUICK_ATTACK1,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowQuickAttack2.xas", animConsts.LOW_QUICK_ATTACK2,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowHardAttack1.xas", animConsts.LOW_HARD_ATTACK1,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowHardAttack2.xas", animConsts.LOW_HARD_ATTACK2, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/AirQuickAttack1.xas", animConsts.AIR_ATTACK1,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/AirQuickAttack2.xas", animConsts.AIR_ATTACK2,true);
            
            
            // BlockHigh.xas fills both high block slots and, further down, BLOCKED_HIGH. The
            // standing slot gets 0.5 and the crouching slot 0.25.
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockHigh.xas", animConsts.BLOCK_HIGH_STANDING,true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockHigh.xas", animConsts.BLOCK_HIGH_CROUCHING,true);
            fighter.animContainer.animSets[animConsts.BLOCK_HIGH_STANDING].timeModifier = 0.5f;
            fighter.animContainer.animSets[animConsts.BLOCK_HIGH_CROUCHING].timeModifier = 0.25f;
            // BlockLow.xas fills both low block slots and, later, BLOCKED_LOW.
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockLow.xas", animConsts.BLOCK_LOW_STANDING, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockLow.xas", animConsts.BLOCK_LOW_CROUCHING,true);
            // Both low block slots are marked eCrouching, including the one named STANDING.
            fighter.animContainer.animSets[animConsts.BLOCK_LOW_STANDING].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[animConsts.BLOCK_LOW_CROUCHING].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[animConsts.BLOCK_LOW_STANDING].timeModifier = 0.5f;
            fighter.animContainer.animSets[animConsts.BLOCK_LOW_CROUCHING].timeModifier = 0.25f;

            // Light and hard high hit reactions both get a 0.85 timeModifier. The low versions
            // below get the same value plus the eCrouching state.
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighHitLight.xas", animConsts.HIGH_HIT_LIGHT, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/HighHitHard.xas", animConsts.HIGH_HIT_HARD, true);
            fighter.animContainer.animSets[animConsts.HIGH_HIT_LIGHT].timeModifier = 0.85f;
            fighter.animContainer.animSets[animConsts.HIGH_HIT_HARD].timeModifier = 0.85f;
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowHitLight.xas", animConsts.LOW_HIT_LIGHT, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/LowHitHard.xas", animConsts.LOW_HIT_HARD, true);
            fighter.animContainer.animSets[animConsts.LOW_HIT_LIGHT].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[animConsts.LOW_HIT_HARD].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[animConsts.LOW_HIT_LIGHT].timeModifier = 0.85f;
            fighter.animContainer.animSets[animConsts.LOW_HIT_HARD].timeModifier = 0.85f;
            // FLY_HIT_BACK is loaded with false as the third argument, and its nextAnimSet names
            // LAY_FACE_DOWN, so the knock-back hands over to that set.
            fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyBack.xas", animConsts.FLY_HIT_BACK, false);
            fighter.animContainer.animSets[animConsts.FLY_HIT_BACK].nextAnimSet = animConsts.LAY_FACE_DOWN;
            // FLY_HIT_UP uses the same chain as FLY_HIT_BACK and also names LAY_FACE_DOWN as its
            // next set.
            fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyUp.xas", animConsts.FLY_HIT_UP, false);
            fighter.animContainer.animSets[animConsts.FLY_HIT_UP].nextAnimSet = animConsts.LAY_FACE_DOWN;
            // LAY_FACE_DOWN is loaded from the getup file, with false as the third argument and a
            // timeModifier of 2.0.
            fighter.LoadAnimSet("Content/Skinned/Max_2/Getup_FromFaceUp.xas", animConsts.LAY_FACE_DOWN,false);
            fighter.animContainer.animSets[animConsts.LAY_FACE_DOWN].timeModifier = 2.0f;
            // The KO set is loaded with defaults.
            fighter.LoadAnimSet("Content/Skinned/Max_2/KO.xas", animConsts.KO_DEAD,true);

            // The fireball file fills both SPECIAL1 and SPECIAL1_AIR. UpdateMax_Special watches
            // these two slots to spawn projectiles, so the slot names matter more than the file.
            fighter.LoadAnimSet("Content/Skinned/Max_2/Special1_FireBall.xas", animConsts.SPECIAL1, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/Special1_FireBall.xas", animConsts.SPECIAL1_AIR, true);
            // SPECIAL2's hit rules are set in InitMax_Specials.
            fighter.LoadAnimSet("Content/Skinned/Max_2/Special2_UpperCut.xas", animConsts.SPECIAL2, true);

            // DANCE1 is typed eMotion and plays the "Hit1" sound. The far-range AI table gives it
            // a weight of 2.
            fighter.LoadAnimSet("Content/Skinned/Max_2/Dance1_RunningMan.xas", animConsts.DANCE1, true);
            fighter.animContainer.animSets[animConsts.DANCE1].animType = XyAnimType.eMotion;
            fighter.animContainer.animSets[animConsts.DANCE1].sound = "Hit1";

            // BLOCKED_HIGH and BLOCKED_LOW reuse the block files but keep default timing, unlike
            // the four BLOCK_ slots above.
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockHigh.xas", animConsts.BLOCKED_HIGH, true);
            fighter.LoadAnimSet("Content/Skinned/Max_2/BlockLow.xas", animConsts.BLOCKED_LOW, true);
            
            // Sets the fighter's attack trail color to the components (1, 0, 0, 1).
            fighter.AttackTrailColor = new Vector4(1, 0, 0, 1);


        }
        /// <summary>
        /// Loads the fireball model and sets the hit data for the three special slots. It assumes
        /// InitMax_Anims has already filled SPECIAL1, SPECIAL2 and SPECIAL1_AIR.
        /// </summary>
        public void InitMax_Specials(Fighter fighter)
        {
          
            // MaxProj is the model that UpdateMax_Special passes to AddProjectile, so it has to be
            // loaded before any special fires.
            MaxProj.Load("Content/Skinned/Fireball3/Fireball3.xso");

            
            // One local is pointed at each special slot in turn, and the following lines change
            // that slot.
            XyBoneAnimKeySet animSet;
            animSet = fighter.animContainer.animSets[animConsts.SPECIAL1];
            // A count of zero leaves SPECIAL1 with no interrupt entries, while the attack sets
            // below list it as a move they can cancel into.
            animSet.interrupts.nbrInterruptAnims = 0;
            animSet.timeModifier = 0.65f;
            animSet.energyCost = 10;
            // These results belong to the animation set's own hitData. The projectile spawned by
            // UpdateMax_Special carries a separate XyHitData with its own numbers, for example 10
            // unblocked damage there against 20 here.
            animSet.hitData.ResultUnBlockedStanding = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.FLY_HIT_UP;
            animSet.hitData.DamageBlocked = 2;
            animSet.hitData.DamageUnBlocked = 20;
            animSet.hitData.AttackScale = false;
            // Both attack parts are -1 here instead of a bone from GetBone, unlike SPECIAL2, which
            // ties its hit to the right wrist and elbow.
            animSet.hitData.AttackPart1 = -1;
            animSet.hitData.AttackPart2 = -1;
            animSet.sound = "Special1";
            // Costs 10 energy and adds an end delay of 5, the same as the roll.
            animSet.endTimeDelay = 5;

            // SPECIAL2 is a melee special with no projectile. It can hit up to 2 times with a 0.05
            // delay between hits, for 4 damage unblocked or 1 blocked.
            animSet = fighter.animContainer.animSets[animConsts.SPECIAL2];

            animSet.hitData.MaxHits = 2;
            animSet.hitData.HitDelay = 0.05f;
            animSet.hitData.DamageBlocked = 1.0f;
            animSet.hitData.DamageUnBlocked = 4.0f;
            animSet.energyCost = 10;
            // Unblocked hits in every position, the air included, send the target to FLY_HIT_BACK.
            animSet.hitData.ResultUnBlockedStanding = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.FLY_HIT_BACK;
            // The hit starts at time 4 and uses the right wrist and elbow bones.
            animSet.hitData.AttackStart = 4;
            animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
            animSet.sound = "Special1";
            animSet.timeModifier = 0.55f;
            // It moves forward at 0.25 along local Z until motionVectorTimeEnd of 6. It is
            // invincible from time 0 to 12, which covers the whole motion window and more.
            animSet.motionVector = new Vector3(0, 0, 0.25f);
            animSet.invincibleStart = 0;
            animSet.invincibleEnd = 12;
            animSet.motionVectorTimeEnd = 6;
            // Turns off the slow-time-on-hit effect for this move only.
            animSet.slowTimeOnHit = false;
            animSet.endTimeDelay = 5;


            // SPECIAL1_AIR costs 30 energy, three times what SPECIAL1 and SPECIAL2 cost. Every
            // unblocked result is FLY_HIT_BACK.
            animSet = fighter.animContainer.animSets[animConsts.SPECIAL1_AIR];
            animSet.energyCost = 30;
            animSet.hitData.ResultUnBlockedStanding = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.FLY_HIT_BACK;
            // It can hit up to 3 times, 0.95 apart, for 6 damage unblocked or 0.5 blocked.
            animSet.hitData.DamageBlocked = 0.5f;
            animSet.hitData.DamageUnBlocked =6;
            animSet.hitData.MaxHits = 3;
            animSet.hitData.HitDelay = 0.95f;
            // AttackScale is true here, while SPECIAL1 sets it to false. As with SPECIAL1, both
            // attack parts are -1.
            animSet.hitData.AttackScale = true;
            animSet.hitData.AttackPart1 = -1;
            animSet.hitData.AttackPart2 = -1;
            animSet.sound = "Hit2";
            // Slow time starts with the move itself rather than on a hit, at a slowTime of 0.01
            // lasting 0.5.
            animSet.setSlowTimeAtStart = true;
            animSet.slowTime = 0.01f;
            animSet.slowTimeLength = 0.5f;
            animSet.endTimeDelay = 5;

            

           

        }

        /// <summary>
        /// Fills the AI's three range tables. Each table takes weighted entries through
        /// SetDicisionRange, which shares one running total passed by reference, and the final
        /// total is stored as that table's OverallRange.
        /// </summary>
        public void InitMax_AITendencies(Fighter fighter)
        {
            // The running total starts at zero for the far table and is set back to zero before
            // the mid and close tables, so each table's range depends only on its own entries.
            int total = 0;

            // initialize action choice points


            // airborne
            fighter.AIControl.AirCounter = animConsts.SPECIAL2;


            // far away actions
            fighter.AIControl.Tendency.FarTendencies.Actions[(int)animConsts.SPECIAL1].SetDicisionRange(4, ref total);
            // If each call adds its weight to the total, the far table sums 4+2+2+2+10 = 20.
            // RUN_FORWARD then holds 10 of the 20, half the range.
            fighter.AIControl.Tendency.FarTendencies.Actions[(int)animConsts.SPECIAL1_AIR].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.FarTendencies.Actions[(int)animConsts.DANCE1].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.FarTendencies.Actions[(int)animConsts.PUNCH_DUCK_FORWARDS].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.FarTendencies.Actions[(int)animConsts.RUN_FORWARD].SetDicisionRange(10, ref total);
            // OverallRange has to be set after the last entry so it includes every weight. An
            // entry added after this line would lie outside the stored range.
            fighter.AIControl.Tendency.FarTendencies.OverallRange = total;

            // medium range actions
            total = 0;
            // With the same adding rule, the mid table sums 1+1+1+2+6+10 = 21, and RUN_FORWARD and
            // JUMP_BACKWARD together hold 16 of the 21.
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.SPECIAL1].SetDicisionRange(1, ref total);
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.SPECIAL1_AIR].SetDicisionRange(1, ref total);
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.PUNCH_DUCK_FORWARDS].SetDicisionRange(1,ref total);          
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.STEP_FORWARD].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.JUMP_BACKWARD].SetDicisionRange(6, ref total);
            fighter.AIControl.Tendency.MidTendencies.Actions[(int)animConsts.RUN_FORWARD].SetDicisionRange(10, ref total);
            // The order of calls decides where each entry sits in the range, so reordering moves
            // the entries but keeps their shares.
            fighter.AIControl.Tendency.MidTendencies.OverallRange = total;


            // close range actions
            total = 0;
            // The close table holds 18 entries. Under the same rule its weights sum to 72, with
            // the two quick attack 1 moves at 10 each.
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.SPECIAL1].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.SPECIAL2].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.SPECIAL1_AIR].SetDicisionRange(2, ref total);
            
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.RUN_FORWARD].SetDicisionRange(5, ref total);


            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.PUNCH_DUCK_FORWARDS].SetDicisionRange(1, ref total);
            
            // These attack entries rely on the hit data set in InitMax_StandingAttacks and
            // InitMax_CrouchingAttacks for those slots.
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.HIGH_QUICK_ATTACK1].SetDicisionRange(10, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.HIGH_QUICK_ATTACK2].SetDicisionRange(5, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.HIGH_HARD_ATTACK1].SetDicisionRange(5, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.HIGH_HARD_ATTACK2].SetDicisionRange(5, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.LOW_QUICK_ATTACK1].SetDicisionRange(10, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.LOW_QUICK_ATTACK2].SetDicisionRange(5, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.LOW_HARD_ATTACK1].SetDicisionRange(5, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.LOW_HARD_ATTACK2].SetDicisionRange(5, ref total);
            
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.STEP_FORWARD].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.STEP_BACKWARD].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.JUMP_UP].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.JUMP_FORWARD].SetDicisionRange(2, ref total);
            fighter.AIControl.Tendency.CloseTendencies.Actions[(int)animConsts.JUMP_BACKWARD].SetDicisionRange(2, ref total);
            // The close total is stored only after the last jump entry, so it covers all 18
            // weights.
            fighter.AIControl.Tendency.CloseTendencies.OverallRange = total;
        }
        
       

        /// <summary>
        /// Spawns the fireball for SPECIAL1 or SPECIAL1_AIR once the current set's time reaches 3.
        /// The fighter's nbrProjectileEmitted counter stops it from firing again on later calls;
        /// this method only ever increments that counter, so firing again depends on it being set
        /// back to zero outside this method.
        /// </summary>
        public void UpdateMax_Special(Fighter fighter, XyProjectileManager projMan)
        {
            // A fresh hit data object is built on each call, including calls that spawn nothing.
            // The branches fill it and hand it to AddProjectile.
            XyHitData hitData = new XyHitData();
            
            // All three conditions are needed. Without the counter check, every call made after
            // time 3 would add another projectile.
            if (fighter.animContainer.currentSet == animConsts.SPECIAL1 && fighter.animContainer.time >= 3 && fighter.nbrProjectileEmitted == 0)
            {
                // Turns local forward (0,0,1) into the fighter's facing. This direction is used
                // both as the projectile's direction argument and to offset its start point.
                Vector3 vec = new Vector3(0, 0, 1);
                vec = fighter.matrix.Rotate(vec);

                // The ground fireball hits once, for 10 unblocked or 1 blocked, pushed along a
                // HitVector of z -0.9.
                hitData.MaxHits = 1;
                hitData.NbrHits = 0;
                hitData.LastHitTime = 0;
                hitData.DamageBlocked = 1.0f;
                hitData.DamageUnBlocked = 10;
                hitData.HitVector = new Vector3(0, 0, -0.9f);
                // Unlike the animation set's own hitData, which sends unblocked targets to
                // FLY_HIT_BACK, the projectile sends them to the hard hit reactions.
                hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_HARD;
                hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
                hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_HARD;
                hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
                hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_HARD;

                // The ground projectile is size 1 on each axis; the air version uses 2.
                Vector3 size = new Vector3(1, 1, 1);
                // The start point is 4 units up and 5 units along the facing. For a fighter at the
                // origin facing +Z that gives (0, 4, 5).
                projMan.AddProjectile(size,
                    0.6f, 60, vec,
                    MaxProj, fighter.posOrient.position + new Vector3(0, 4, 0) + vec * 5,
                    fighter, hitData, new Vector3(0, 0, 0));

                // Counting the projectile here closes the gate in the condition above, so the next
                // call skips both branches.
                fighter.nbrProjectileEmitted = fighter.nbrProjectileEmitted + 1;
            }
            else if (fighter.animContainer.currentSet == animConsts.SPECIAL1_AIR && fighter.animContainer.time >= 3 && fighter.nbrProjectileEmitted == 0)
            {
                // The air branch builds its direction the same way as the ground branch. It
                // differs only in hit data, size and the sound played below.
                Vector3 vec = new Vector3(0, 0, 1);
                vec = fighter.matrix.Rotate(vec);

                // Up to 5 hits, 0.05 apart, for 7 unblocked and 1 blocked, with a weaker HitVector
                // of z -0.65 than the ground fireball.
                hitData.MaxHits = 5;
                hitData.NbrHits = 0;
                hitData.LastHitTime = 0;
                hitData.HitDelay = 0.05f;
                hitData.HitVector = new Vector3(0, 0, -0.65f);
                hitData.DamageBlocked = 1.0f;
                hitData.DamageUnBlocked = 7;

                hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_HARD;
                hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
                hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_HARD;
                hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
                hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_HARD;

                // This doubles the size of the ground fireball; the speed argument, lifetime
                // argument and start offset are the same.
                Vector3 size = new Vector3(2, 2, 2);
                projMan.AddProjectile(size,
                    0.6f, 60, vec,
                    MaxProj, fighter.posOrient.position + new Vector3(0, 4, 0) + vec * 5,
                    fighter, hitData, new Vector3(0, 0, 0));

                // The air branch also marks the projectile as emitted, so SPECIAL1_AIR fires once
                // in the same way.
                fighter.nbrProjectileEmitted = fighter.nbrProjectileEmitted + 1;
                // Only the air branch plays "Special1" at spawn time. SPECIAL1 carries that name
                // as its animSet.sound instead.
                ALLETIX.Alletix.Instance.Audio.PlaySound("Special1");

            }
                
        }
      
       
        /// <summary>
        /// Sets the combo interrupts and hit data for the four standing attacks. Each set's
        /// nbrInterruptAnims must match how many interrupAnims entries are filled, counting from
        /// index 0.
        /// </summary>
        public void InitMax_StandingAttacks(Fighter fighter)
        {
            
            XyBoneAnimKeySet animSet;
            // The light jab opens the standing combo.
            animSet = fighter.animContainer.animSets[animConsts.HIGH_QUICK_ATTACK1];


            // Six entries fill indices 0 to 5. The count must rise with any added entry, or the
            // extra move will not be counted.
            animSet.interrupts.nbrInterruptAnims = 6;
            // HIGH_QUICK_ATTACK1 opens its interrupt window at 8.0. The other standing attacks
            // wait until 10.0.
            animSet.interrupts.interruptStart = 8.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.HIGH_QUICK_ATTACK2;
            animSet.interrupts.interrupAnims[1] = animConsts.HIGH_HARD_ATTACK1;
            animSet.interrupts.interrupAnims[2] = animConsts.HIGH_HARD_ATTACK2;
            animSet.interrupts.interrupAnims[3] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[4] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[5] = animConsts.SPECIAL1_AIR;

            // Light hits send the target to the light hit reactions, and blocks use the standing
            // block slots.
            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_STANDING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_LIGHT;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_STANDING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_LIGHT;
            // Blocked damage is 0 for every standing attack. Unblocked damage is 5, 8, 5 and 12
            // for quick 1, hard 1, quick 2 and hard 2.
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 5;
            animSet.hitData.AttackStart = 2;
            // The hit is tied to the left wrist and elbow bones and starts at time 2.
            animSet.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            animSet.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
            animSet.sound = "KickPunch1";
            animSet.endTimeDelay = 4;
            // The quick attacks push along z -0.2 and the hard attacks along -0.3.
            animSet.hitData.HitVector = new Vector3(0, 0, -0.2f);



            // HIGH_HARD_ATTACK1 can only be cancelled into the three specials.
            animSet = fighter.animContainer.animSets[animConsts.HIGH_HARD_ATTACK1];


            // Three interrupt entries, indices 0 to 2, matching the count.
            animSet.interrupts.nbrInterruptAnims = 3;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[1] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1_AIR;

            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_HARD;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_HARD;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_HARD;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 8;
            animSet.hitData.AttackStart = 2;
            animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
            animSet.sound = "KickPunch1";
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector = new Vector3(0, 0, -0.3f);
            animSet.timeModifier = 0.9f;

            // HIGH_QUICK_ATTACK2 is a kick, so its hit uses the left ankle and shin bones and
            // starts later, at time 4.
            animSet = fighter.animContainer.animSets[animConsts.HIGH_QUICK_ATTACK2];


            // Five entries: the two hard attacks, then the three specials.
            animSet.interrupts.nbrInterruptAnims = 5;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.HIGH_HARD_ATTACK1;
            animSet.interrupts.interrupAnims[1] = animConsts.HIGH_HARD_ATTACK2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[3] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[4] = animConsts.SPECIAL1_AIR;

            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_STANDING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_LIGHT;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_STANDING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 5;
            animSet.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            animSet.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
            animSet.sound = "KickPunch1";
            animSet.hitData.AttackStart = 4;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector = new Vector3(0, 0, -0.2f);

            // HIGH_HARD_ATTACK2 is the strongest standing attack. It uses the right ankle and shin
            // bones, and only the specials can follow it.
            animSet = fighter.animContainer.animSets[animConsts.HIGH_HARD_ATTACK2];


            animSet.interrupts.nbrInterruptAnims = 3;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[1] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1_AIR;
            // Unblocked hits in any position send the target to FLY_HIT_BACK, which then hands
            // over to LAY_FACE_DOWN.
            animSet.hitData.ResultUnBlockedStanding = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.FLY_HIT_BACK;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 12;
            animSet.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            animSet.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
            animSet.sound = "KickPunch1";
            animSet.hitData.AttackStart = 4;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector = new Vector3(0, 0, -0.3f);
            // Both hard attacks get a 0.9 timeModifier, and the quick ones keep their default.
            animSet.timeModifier = 0.9f;
     
        }

        /// <summary>
        /// Sets up the four crouching attacks with the same values as the standing ones. The only
        /// additions are the eCrouching standing state on each set; the interrupt and hit tables
        /// are kept parallel to InitMax_StandingAttacks.
        /// </summary>
        public void InitMax_CrouchingAttacks(Fighter fighter)
        {
            
            XyBoneAnimKeySet animSet;
            // The crouching light jab opens the low combo, with six interrupt entries starting at
            // 8.0.
            animSet = fighter.animContainer.animSets[animConsts.LOW_QUICK_ATTACK1];


            // Indices 0 to 5 are filled, so the count is 6. The first three entries are the low
            // follow-ups.
            animSet.interrupts.nbrInterruptAnims = 6;
            animSet.interrupts.interruptStart = 8.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.LOW_QUICK_ATTACK2;
            animSet.interrupts.interrupAnims[1] = animConsts.LOW_HARD_ATTACK1;
            animSet.interrupts.interrupAnims[2] = animConsts.LOW_HARD_ATTACK2;
            animSet.interrupts.interrupAnims[3] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[4] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[5] = animConsts.SPECIAL1_AIR;

            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_STANDING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_LIGHT;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_STANDING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 5;
            animSet.hitData.AttackStart = 2;
            animSet.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            animSet.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
            animSet.sound = "KickPunch1";
            // The crouching state is set per attack here, because InitMax_Anims marked only the
            // low blocks and low hit reactions as crouching.
            animSet.standingState = XyAnimStandingState.eCrouching;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector= new Vector3(0, 0, -0.2f);



            // The crouching hard punch matches HIGH_HARD_ATTACK1: 8 unblocked damage, right wrist
            // and elbow bones, and only the specials as interrupts.
            animSet = fighter.animContainer.animSets[animConsts.LOW_HARD_ATTACK1];


            animSet.interrupts.nbrInterruptAnims = 3;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[1] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1_AIR;
            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_HARD;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_HARD;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_HARD;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 8;
            animSet.hitData.AttackStart = 2;
            animSet.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            animSet.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
            animSet.sound = "KickPunch1";
            animSet.standingState = XyAnimStandingState.eCrouching;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector = new Vector3(0, 0, -0.3f);
            animSet.timeModifier = 0.9f;

            // The crouching kick starts its hit at time 4 and uses the left ankle and shin bones.
            animSet = fighter.animContainer.animSets[animConsts.LOW_QUICK_ATTACK2];


            // Five entries. The first two name the HIGH hard attacks, not the LOW ones listed by
            // LOW_QUICK_ATTACK1.
            animSet.interrupts.nbrInterruptAnims = 5;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.HIGH_HARD_ATTACK1;
            animSet.interrupts.interrupAnims[1] = animConsts.HIGH_HARD_ATTACK2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[3] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[4] = animConsts.SPECIAL1_AIR;

            animSet.hitData.ResultUnBlockedStanding = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_STANDING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.LOW_HIT_LIGHT;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_STANDING;
            animSet.hitData.ResultUnBlockedAir = animConsts.HIGH_HIT_LIGHT;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked = 5;
            animSet.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            animSet.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
            animSet.sound = "KickPunch1";
            animSet.hitData.AttackStart = 4;
            animSet.standingState = XyAnimStandingState.eCrouching;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector = new Vector3(0, 0, -0.2f);

            // The crouching hard kick deals 12 unblocked damage with the right ankle and shin
            // bones, and only the specials can follow it.
            animSet = fighter.animContainer.animSets[animConsts.LOW_HARD_ATTACK2];


            animSet.interrupts.nbrInterruptAnims = 3;
            animSet.interrupts.interruptStart = 10.0f;
            animSet.interrupts.interrupAnims[0] = animConsts.SPECIAL1;
            animSet.interrupts.interrupAnims[1] = animConsts.SPECIAL2;
            animSet.interrupts.interrupAnims[2] = animConsts.SPECIAL1_AIR;
            // As with the standing hard kick, every unblocked result is FLY_HIT_BACK.
            animSet.hitData.ResultUnBlockedStanding = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedStanding = animConsts.BLOCK_HIGH_CROUCHING;
            animSet.hitData.ResultUnBlockedCrouching = animConsts.FLY_HIT_BACK;
            animSet.hitData.ResultBlockedCrouching = animConsts.BLOCK_LOW_CROUCHING;
            animSet.hitData.ResultUnBlockedAir = animConsts.FLY_HIT_BACK;
            animSet.hitData.DamageBlocked = 0;
            animSet.hitData.DamageUnBlocked =12;
            animSet.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            animSet.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
            animSet.sound = "KickPunch1";
            animSet.hitData.AttackStart = 4;
            animSet.standingState = XyAnimStandingState.eCrouching;
            animSet.endTimeDelay = 4;
            animSet.hitData.HitVector= new Vector3(0, 0, -0.3f);
            animSet.timeModifier = 0.9f;
           
        }

        
        
        
    }
