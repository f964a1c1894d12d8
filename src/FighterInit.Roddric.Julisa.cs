/*
 * Configures a fighter's animation sets, each reached by a fixed index into
 * fighter.animContainer.animSets, for the two setups named in the method names. InitJulisa_Anims
 * binds clip files to indices with LoadAnimSet and adjusts playback per set. InitJulisa_Specials
 * loads a shield object through JulisaProj and fills the hit data of sets 33 to 35.
 * InitRoddric_ActionData gives each index its type (idle, motion, jump, attack, block, hit), then
 * calls the standing and crouching attack methods and configures air attacks 17 and 18 last.
 * Indices act as shared keys: interrupt lists and hit-result fields hold other set indices, such
 * as 19 to 23 for block reactions and 25 to 30 for hit reactions.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

using XyObjectSpace;
using XyAnimSpace;

    public partial class FighterInit
    {
        /// <summary>
        /// Fills the interrupt windows and hit data of standing attacks 9 to 12.
        /// InitRoddric_ActionData calls it after giving these sets their animType, and it writes
        /// fields that method leaves alone.
        /// </summary>
        public void InitRoddric_StandingAttacks(Fighter fighter)
        {

            ///    Standing Attacks

            ///     Standing High Attack - Quick
            XyAnimSpace.XyBoneAnimKeySet b = fighter.animContainer.animSets[9];
            // Only the first nbrInterruptAnims slots of interrupAnims are filled, so the count has
            // to match the assignments below: six here, slots 0 to 5. From interruptStart 8.0
            // onward, set 9 lists standing attacks 10, 11 and 12 and specials 33, 34 and 35.
            b.interrupts.nbrInterruptAnims = 6;
            b.interrupts.interruptStart = 8.0f;
            b.interrupts.interrupAnims[0] = 10;
            b.interrupts.interrupAnims[1] = 11;
            b.interrupts.interrupAnims[2] = 12;
            b.interrupts.interrupAnims[3] = 33;
            b.interrupts.interrupAnims[4] = 34;
            b.interrupts.interrupAnims[5] = 35;

            // Each Result field holds the index of the set the target plays. 25 and 27 are the
            // light standing and crouching hit sets, and 19 and 22 are the light standing and
            // crouching block sets, as typed in InitRoddric_ActionData. An airborne target gets
            // the same standing hit, 25.
            b.hitData.ResultUnBlockedStanding = 25;
            b.hitData.ResultBlockedStanding = 19; //block standing;
            b.hitData.ResultUnBlockedCrouching = 27;
            b.hitData.ResultBlockedCrouching = 22;
            b.hitData.ResultUnBlockedAir = 25;

            // A blocked hit deals 0.0 and an unblocked one 5.0, the lowest of the four standing
            // attacks (5, 8, 5, 12).
            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 5.0f;

            // AttackStart 2.0 is earlier than the 4.0 of low attacks 10 and 12. The two attack
            // parts are bones that GetBone looks up by name on the fighter, here the left wrist
            // and elbow.
            b.hitData.AttackStart = 2.0f;
            b.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");

            b.sound = "KickPunch1";

            // endTimeDelay 4.0 is shared by all eight standing and crouching attacks. HitVector
            // points along negative z, and the hard variants push further (-0.3 against -0.2).
            // UseAttackTrailOffset is switched off only on quick attacks 9, 10, 13 and 14.
            b.endTimeDelay=4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.2f);
            b.UseAttackTrailOffset = false;

            ///     Standing High Attack - Hard
            b = fighter.animContainer.animSets[11];
            // Set 11 lists only specials 33 to 35, from 10.0, so it cannot give way to another
            // normal attack the way set 9 can.
            b.interrupts.nbrInterruptAnims = 3;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 33;
            b.interrupts.interrupAnims[1] = 34;
            b.interrupts.interrupAnims[2] = 35;

            // The results point at the hard reactions: 26 is the standing hard hit, 28 the
            // crouching hard hit, 20 the standing hard block and 23 the crouching hard block.
            b.hitData.ResultUnBlockedStanding = 26;
            b.hitData.ResultBlockedStanding = 20;
            b.hitData.ResultUnBlockedCrouching = 28;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 26;

            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 8.0f;

            b.hitData.AttackStart = 2.0f;
            // This set uses the right wrist and elbow, the mirror of set 9's left-arm bones.
            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch1";

            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.3f);
            // timeModifier 0.9 is set on each hard attack (11, 12, 15, 16) and on none of the
            // quick ones, which keep whatever value they already hold.
            b.timeModifier = 0.9f;

            ///     Standing Low Attack - Quick
            b = fighter.animContainer.animSets[10];
            // Set 10 lists 11, 12 and the specials, but not 9 or itself. That makes five entries,
            // slots 0 to 4, from 10.0.
            b.interrupts.nbrInterruptAnims = 5;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 11;
            b.interrupts.interrupAnims[1] = 12;
            b.interrupts.interrupAnims[2] = 33;
            b.interrupts.interrupAnims[3] = 34;
            b.interrupts.interrupAnims[4] = 35;

            b.hitData.ResultUnBlockedStanding = 25;
            b.hitData.ResultBlockedStanding = 19;
            b.hitData.ResultUnBlockedCrouching = 27;
            b.hitData.ResultBlockedCrouching = 22;
            b.hitData.ResultUnBlockedAir = 25;

            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 5.0f;

            // This quick low attack uses the left ankle and shin bones, and its AttackStart of 4.0
            // is later than the 2.0 of the high attacks.
            b.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            b.hitData.AttackPart2 = fighter.GetBone("Left_Shin");

            b.sound = "KickPunch1";

            b.hitData.AttackStart = 4.0f;

            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.2f);
            b.UseAttackTrailOffset = false;

            ///     Standing Low Attack - Hard
            b = fighter.animContainer.animSets[12];
            b.interrupts.nbrInterruptAnims = 3;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 33;
            b.interrupts.interrupAnims[1] = 34;
            b.interrupts.interrupAnims[2] = 35;

            // Every unblocked result, whether the target is standing, crouching or airborne, is
            // 29. InitRoddric_ActionData gives that fly-back set a backward motionVector, and
            // InitJulisa_Anims chains it to get-up set 31. Blocked hits still use hard block sets
            // 20 and 23.
            b.hitData.ResultUnBlockedStanding = 29;
            b.hitData.ResultBlockedStanding = 20;
            b.hitData.ResultUnBlockedCrouching = 29;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 29;

            b.hitData.DamageBlocked = 0.0f;
            // 12.0 is the highest single-hit damage in this method.
            b.hitData.DamageUnBlocked = 12.0f;

            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch1";

            b.hitData.AttackStart = 4.0f;

            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.3f);
            b.timeModifier = 0.9f;
        }

        /// <summary>
        /// Mirrors InitRoddric_StandingAttacks for crouching sets 13 to 16, adds standingState
        /// eCrouching to each, and gives set 16 two hits.
        /// </summary>
        public void InitRoddric_CrouchingAttacks(Fighter fighter)
        {
            ///    Crouching Attacks

            ///     Crouching High Attack - Quick
            XyAnimSpace.XyBoneAnimKeySet b = fighter.animContainer.animSets[13];
            // From 8.0, quick crouching high attack 13 lists crouching attacks 14, 15 and 16 and
            // specials 33 to 35. Its hit data copies set 9 value for value.
            b.interrupts.nbrInterruptAnims = 6;
            b.interrupts.interruptStart = 8.0f;
            b.interrupts.interrupAnims[0] = 14;
            b.interrupts.interrupAnims[1] = 15;
            b.interrupts.interrupAnims[2] = 16;
            b.interrupts.interrupAnims[3] = 33;
            b.interrupts.interrupAnims[4] = 34;
            b.interrupts.interrupAnims[5] = 35;

            b.hitData.ResultUnBlockedStanding = 25;
            b.hitData.ResultBlockedStanding = 19; //block standing;
            b.hitData.ResultUnBlockedCrouching = 27;
            b.hitData.ResultBlockedCrouching = 22;
            b.hitData.ResultUnBlockedAir = 25;

            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 5.0f;

            b.hitData.AttackStart = 2.0f;
            b.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");

            b.sound = "KickPunch1";

            // eCrouching is the value that crouching idle set 1 and the crouching block and hit
            // sets also receive. The standing attacks leave standingState unset.
            b.standingState = XyAnimStandingState.eCrouching;
            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.2f);
            b.UseAttackTrailOffset = false;

            ///     Crouching High Attack - Hard
            b = fighter.animContainer.animSets[15];
            // Set 15 follows hard standing attack 11: only the specials from 10.0, hard reactions
            // 26/28/20/23, 8.0 damage and the right arm.
            b.interrupts.nbrInterruptAnims = 3;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 33;
            b.interrupts.interrupAnims[1] = 34;
            b.interrupts.interrupAnims[2] = 35;

            b.hitData.ResultUnBlockedStanding = 26;
            b.hitData.ResultBlockedStanding = 20;
            b.hitData.ResultUnBlockedCrouching = 28;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 26;

            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 8.0f;

            b.hitData.AttackStart = 2.0f;
            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch1";

            b.standingState = XyAnimStandingState.eCrouching;
            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.3f);
            b.timeModifier = 0.9f;

            ///     Crouching Low Attack - Quick
            b = fighter.animContainer.animSets[14];
            // Unlike set 13, quick crouching low attack 14 lists standing sets 11 and 12 rather
            // than crouching ones, along with specials 33 to 35.
            b.interrupts.nbrInterruptAnims = 5;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 11;
            b.interrupts.interrupAnims[1] = 12;
            b.interrupts.interrupAnims[2] = 33;
            b.interrupts.interrupAnims[3] = 34;
            b.interrupts.interrupAnims[4] = 35;

            b.hitData.ResultUnBlockedStanding = 25;
            b.hitData.ResultBlockedStanding = 19;
            b.hitData.ResultUnBlockedCrouching = 27;
            b.hitData.ResultBlockedCrouching = 22;
            b.hitData.ResultUnBlockedAir = 25;

            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 5.0f;

            // This set uses the right arm, whereas quick standing low attack 10 uses the left
            // ankle and shin.
            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch1";

            b.hitData.AttackStart = 4.0f;
            b.standingState = XyAnimStandingState.eCrouching;
            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.2f);
            b.UseAttackTrailOffset = false;

            ///     Crouching Low Attack - Hard
            b = fighter.animContainer.animSets[16];
            b.interrupts.nbrInterruptAnims = 3;
            b.interrupts.interruptStart = 10.0f;
            b.interrupts.interrupAnims[0] = 33;
            b.interrupts.interrupAnims[1] = 34;
            b.interrupts.interrupAnims[2] = 35;

            // As with set 12, every unblocked result is fly-back 29, but here the damage is split
            // over two hits.
            b.hitData.ResultUnBlockedStanding = 29;
            b.hitData.ResultBlockedStanding = 20;
            b.hitData.ResultUnBlockedCrouching = 29;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 29;

            // MaxHits 2 at 6.0 each, with HitDelay 0.25 set alongside. If both hits land, 2 × 6 =
            // 12, the same as set 12's single 12.0 hit.
            b.hitData.MaxHits = 2;
            b.hitData.DamageBlocked = 0.0f;
            b.hitData.DamageUnBlocked = 6.0f;
            b.hitData.HitDelay = 0.25f;

            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch1";

            b.hitData.AttackStart = 4.0f;

            b.standingState = XyAnimStandingState.eCrouching;
            b.endTimeDelay = 4.0f;
            b.hitData.HitVector = new Vector3(0, 0, -0.3f);
            b.timeModifier = 0.9f;
        }

        /// <summary>
        /// Types each index of the Roddric setup and sets its movement, interrupt and reaction
        /// flags. It then delegates the standing and crouching attacks and fills air attacks 17 and
        /// 18 last.
        /// </summary>
        public void InitRoddric_ActionData(Fighter fighter)
        {
            // animSpeed 0.8 is a fighter-wide value, separate from the per-set timeModifier
            // values.
            fighter.animSpeed = 0.8f;
            ///     Idle
            fighter.animContainer.animSets[0].animType  = XyAnimType.eIdle;
            // Idle, run and the steps use -1, unlike the 0 given to air attacks 17 and 18. No
            // interrupt list is filled for any of these sets.
            fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims =  -1;
            fighter.animContainer.animSets[0].allowSetFacing = true;

            ///     Idle Crouching
            fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
            fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[1].allowSetFacing = true;
            fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

            ///     Run
            fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
            fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
            // Run moves along +z at 1.8, more than three times the forward step's 0.5.
            fighter.animContainer.animSets[2].motionVector = new Vector3(0, 0, 1.8f);

            ///     Jump Up
            fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
            // Each of the three jump sets lists only air attacks 17 and 18, from 10.0, so those
            // are the only sets that a jump lists as interrupts.
            fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;

            // Set 4 moves +0.8 on z and set 5 moves -0.8, both until motionVectorTimeEnd 20. Set 3
            // gets no motionVector here, and that vector is the only field in which the three jump
            // sets differ in this method.
            fighter.animContainer.animSets[4].motionVector = new Vector3(0, 0, 0.8f);
            fighter.animContainer.animSets[4].motionVectorTimeEnd=20;

            // eAir is also the standingState of air attacks 17 and 18, the sets the jumps list as
            // interrupts.
            fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;

            ///     Jump Up Forward
            fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;

            fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[5].motionVectorTimeEnd = 20;

            fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;

            ///     Jump Up Backward
            fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;

            fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;

            ///     Step Forward
            fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
            // The steps move ±0.5 on z, loop, and allow facing to be set, as the idle sets do.
            fighter.animContainer.animSets[6].motionVector = new Vector3(0, 0, 0.5f);
            fighter.animContainer.animSets[6].allowSetFacing = true;
            fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[6].looping = true;

            ///     Step Back
            fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
            fighter.animContainer.animSets[7].motionVector = new Vector3(0, 0, -0.5f);
            fighter.animContainer.animSets[7].allowSetFacing = true;
            fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[7].looping = true;

            ///    Standing High Attack - Quick
            fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;
            ///    Standing High Attack - Hard
            fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;

            ///    Standing Low Attack - Quick
            fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;
            ///    Standing Low Attack - Hard
            fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;

            ///     Crouching High Attack - Quick
            fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;
            ///     Crouching High Attack - Hard
            fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;

            ///     Crouching Low Attack - Quick
            fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
            ///     Crouching Low Attack - Hard
            fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;

            ///     Air Attack - Quick
            fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;
            // The air attacks list no interrupts (0) and turn on posFollowBase and usePosAnim,
            // which no other set here sets. They are marked eAir like the jumps that list them.
            fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
            fighter.animContainer.animSets[17].posFollowBase = true;
            fighter.animContainer.animSets[17].usePosAnim = true;
            fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;
            ///     Air Attack - Hard
            fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
            fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
            fighter.animContainer.animSets[18].posFollowBase = true;
            fighter.animContainer.animSets[18].usePosAnim = true;
            fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;

            //Standing Block Light
            fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
            // All four block sets use the "BlockLight" sound, including hard sets 20 and 23. Their
            // indices are the values the attack Result fields point at.
            fighter.animContainer.animSets[19].sound = "BlockLight"; //block standing;
            //Standing Block Hard
            fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
            fighter.animContainer.animSets[20].sound = "BlockLight";
            //Crouching Block Light
            fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
            fighter.animContainer.animSets[22].sound = "BlockLight";
            //Crouching Block Hard
            fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
            fighter.animContainer.animSets[23].sound = "BlockLight";

            //Standing Hit normal
            fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
            // Hit sets 25 and 27 are the light reactions with "HitLight", and 26 and 28 are the
            // hard ones with "HitHard".
            fighter.animContainer.animSets[25].sound = "HitLight";
            //Standing Hit hard
            fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
            fighter.animContainer.animSets[26].sound = "HitHard";

            //Crouching Hit normal
            fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
            fighter.animContainer.animSets[27].sound = "HitLight";
            //Crouching Hit hard
            fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
            fighter.animContainer.animSets[28].sound = "HitHard";

            //Fly back Face Down
            fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
            // Fly-back sets 29 and 30 move along -z at 0.8 until 22 and set invincibleStart to
            // 60.0. Both are marked eStanding.
            fighter.animContainer.animSets[29].sound = "HitKO";
            fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[29].motionVectorTimeEnd = 22;
            fighter.animContainer.animSets[29].invincibleStart= 60.0f;
            fighter.animContainer.animSets[29].standingState=XyAnimStandingState.eStanding;
            //Fly back Face UP
            fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
            fighter.animContainer.animSets[30].sound = "HitKO";
            fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[30].motionVectorTimeEnd = 22;
            fighter.animContainer.animSets[30].invincibleStart = 60.0f;
            fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;

            //Get Up From Face down - Face up
            fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
            // Get-up set 31 is the nextAnimSet of 29 and 30 in InitJulisa_Anims. Its
            // invincibleStart is 0.0, where the fly-backs use 60.0.
            fighter.animContainer.animSets[31].invincibleStart = 0.0f;

            //Standing Special 1
            fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
            //Crouching Special 1
            fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
            //Air Special 1
            fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;

            //Init standing attacks
            InitRoddric_StandingAttacks(fighter);
            //Init crouching attacks
            InitRoddric_CrouchingAttacks(fighter);

            // This runs after the two attack methods. An airborne target hit by either air attack
            // goes to fly-back 29, and a blocked crouching target gets 28, the hard crouching hit
            // set, rather than a block set.
            XyAnimSpace.XyBoneAnimKeySet b = fighter.animContainer.animSets[17];
            b.hitData.ResultUnBlockedStanding = 26;
            b.hitData.ResultBlockedStanding = 20; //block standing;
            b.hitData.ResultUnBlockedCrouching = 28;
            b.hitData.ResultBlockedCrouching = 28;
            b.hitData.ResultUnBlockedAir = 29;

            b.hitData.DamageBlocked = 0.0f;
            // Set 17 deals 8.0 unblocked. Both air attacks start at 4.0, use the right arm and
            // play "KickPunch2", where the ground attacks play "KickPunch1".
            b.hitData.DamageUnBlocked = 8.0f;

            b.hitData.AttackStart = 4.0f;
            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch2";

            // Set 18 repeats set 17's reactions exactly and differs only in its 6.0 damage.
            b = fighter.animContainer.animSets[18];
            b.hitData.ResultUnBlockedStanding = 26;
            b.hitData.ResultBlockedStanding = 20; //block standing;
            b.hitData.ResultUnBlockedCrouching = 28;
            b.hitData.ResultBlockedCrouching = 28;
            b.hitData.ResultUnBlockedAir = 29;

            b.hitData.DamageBlocked = 0.0f;
            // At 6.0, set 18 deals less than set 17's 8.0.
            b.hitData.DamageUnBlocked = 6.0f;

            b.hitData.AttackStart = 4.0f;
            b.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");

            b.sound = "KickPunch2";
        }
        /// <summary>
        /// Binds clip files to indices 0 to 36 through LoadAnimSet(path, index, flag) and adjusts
        /// speed, type and chaining for some sets. Indices 8, 21, 24, 32 and 36 are loaded here but
        /// get nothing from InitRoddric_ActionData.
        /// </summary>
        public void InitJulisa_Anims(Fighter fighter)
        {
            //Idle
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/IdleStanding.xas", 0, true);
            // Each call names a clip and its target index. The last argument is true for every
            // load except fly-back and get-up clips 29 to 31.
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/IdleCrouching.xas", 1, true);
            
            //Run
            fighter.LoadAnimSet("Content/Skinned/Max_2/Run.xas", 2, true);
            // Run is loaded from the Max_2 folder, as are the fly-back, get-up and KO clips, and
            // plays at 1.5.
            fighter.animContainer.animSets[2].timeModifier = 1.5f;

            //jump
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/JumpUp.xas", 3, true);
            // One JumpUp clip fills indices 3, 5 and 4, each with timeModifier 1.5 and animType
            // eJump. These are the same eJump values that InitRoddric_ActionData writes to those
            // sets.
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/JumpUp.xas", 5, true);
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/JumpUp.xas", 4, true);
            fighter.animContainer.animSets[3].timeModifier = 1.5f;
            fighter.animContainer.animSets[5].timeModifier = 1.5f;
            fighter.animContainer.animSets[4].timeModifier = 1.5f;
            fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

            //Step forward
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/StepForward.xas", 6, true);
            
            //Step backward
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/StepBackward.xas", 7, true);

            // Both steps run at 1.0.
            fighter.animContainer.animSets[6].timeModifier = 1.0f;
            fighter.animContainer.animSets[7].timeModifier = 1.0f;

            //Step dodge
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/ShadowEvade.xas", 8, true);
            // Dodge set 8 has invincibleStart 0.0 and turns off checkColl. It moves +1 on z until
            // 100.0 (against 20 and 22 for the jumps and fly-backs), costs 10 energy, plays at
            // 0.75 and has endTimeDelay 5.0.
            fighter.animContainer.animSets[8].invincibleStart = 0.0f;
            fighter.animContainer.animSets[8].checkColl = false;
            fighter.animContainer.animSets[8].motionVector = new Vector3(0, 0, 1);
            fighter.animContainer.animSets[8].timeModifier = 0.75f;
            fighter.animContainer.animSets[8].motionVectorTimeEnd = 100.0f;
            fighter.animContainer.animSets[8].energyCost = 10.0f;
            fighter.animContainer.animSets[8].endTimeDelay = 5.0f;
            //Standing High Attack - Quick
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HighQuickAttack1.xas", 9, true);

            //Standing High Attack - Hard
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HighQuickAttack2.xas", 10, true);

            //Standing Low Attack - Quick
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HighHardAttack1.xas", 11, true);

            //Standing Low Attack - Hard
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HighHardAttack2.xas", 12, true);

            //Crouching High Attack - Quick
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/LowQuickAttack1.xas", 13, true);
            //Crouching High Attack - Hard
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/LowQuickAttack2.xas", 14, true);

            //Crouching Low Attack - Quick
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/LowHardAttack1.xas", 15, true);
            //Crouching Low Attack - Hard
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/LowHardAttack2.xas", 16, true);

            //Air Attack - Quick
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/AirQuickAttack1.xas", 17, true);
            //Air Attack - Hard
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/AirQuickAttack2.xas", 18, true);

            //Blocking
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockHigh.xas", 19, true);
            // Standing blocks 19 and 20 share the BlockHigh clip, and 20's timeModifier of 0.25 is
            // half of 19's 0.5. Crouching blocks 22 and 23 repeat this pattern with BlockLow and
            // add eCrouching.
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockHigh.xas", 20, true);
            fighter.animContainer.animSets[19].timeModifier = 0.5f;
            fighter.animContainer.animSets[20].timeModifier = 0.25f;
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockLow.xas", 22, true);
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockLow.xas", 23, true);
            fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[22].timeModifier = 0.5f;
            fighter.animContainer.animSets[23].timeModifier = 0.25f;

            //Get hit
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HitHigh.xas", 25, true);
            // Hits 25/26 share HitHigh and 27/28 share HitLow, all at 0.85. 27 and 28 are marked
            // eCrouching, matching their use as the attacks' ResultUnBlockedCrouching values.
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HitHigh.xas", 26, true);
            fighter.animContainer.animSets[25].timeModifier = 0.85f;
            fighter.animContainer.animSets[26].timeModifier = 0.85f;
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HitLow.xas", 27, true);
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/HitLow.xas", 28, true);
            fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[27].timeModifier = 0.85f;
            fighter.animContainer.animSets[28].timeModifier = 0.85f;
            fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyBack.xas", 29, false);
            // nextAnimSet 31 chains both fly-back sets to the get-up clip, which plays at 2.0. The
            // attack tables reach this chain through Result value 29 or 30.
            fighter.animContainer.animSets[29].nextAnimSet = 31;
            fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyUp.xas", 30, false);
            fighter.animContainer.animSets[30].nextAnimSet = 31;
            fighter.LoadAnimSet("Content/Skinned/Max_2/Getup_FromFaceUp.xas", 31, false);
            fighter.animContainer.animSets[31].timeModifier = 2.0f;

            

            //Get KO
            fighter.LoadAnimSet("Content/Skinned/Max_2/KO.xas", 32, true);

            //Specials
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/Special1.xas", 33, true);
            // Specials 33 and 35 share the Special1 clip and 34 uses Special2. InitJulisa_Specials
            // then gives the three sets different hit data.
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/Special1.xas", 35, true);
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/Special2.xas", 34, true);

            //Dance
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/Dance1.xas", 36, true);
            // Dance set 36 is typed eMotion, plays sound "Hit1" and runs at 0.75.
            fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
            fighter.animContainer.animSets[36].sound = "Hit1";
            fighter.animContainer.animSets[36].timeModifier = 0.75f;


            //Idle Crouching
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockHigh.xas", 21, true);
            // Indices 21 and 24 sit between the block pairs and reuse the block clips; nothing
            // else here configures them. AttackTrailColor is then set to components (1, 1, 0, 1).
            fighter.LoadAnimSet("Content/Skinned/Julisa_2/BlockLow.xas", 24, true);
            fighter.AttackTrailColor = new Vector4(1, 1, 0, 1);
        }
        /// <summary>
        /// Loads the shield object through JulisaProj, then sets cost, motion, invincibility and
        /// multi-hit data for specials 33, 34 and 35.
        /// </summary>
        public void InitJulisa_Specials(Fighter fighter)
        {
            // This path names a .xso object under JulisaShield, as opposed to the .xas clips that
            // LoadAnimSet reads.
            JulisaProj.Load("Content/Skinned/JulisaShield/Shield.xso");
            //Standing Special 1 (Aggressive Fists)
            XyAnimSpace.XyBoneAnimKeySet b = fighter.animContainer.animSets[33];
            // Set 33 lists no interrupts, moves +0.8 on z until 10.0, and is invincible from 0.0
            // to 7.0.
            b.interrupts.nbrInterruptAnims = 0;

            b.timeModifier = 0.65f;
            b.energyCost = 10.0f;

            b.motionVector = new Vector3(0, 0, 0.8f);
            b.motionVectorTimeEnd = 10.0f;

            // Unblocked standing and crouching targets go to fly-back 29, and an airborne one goes
            // to 30, the other fly-back. Blocked hits use hard blocks 20 and 23.
            b.hitData.ResultUnBlockedStanding = 29;
            b.hitData.ResultBlockedStanding = 20; //block standing;
            b.hitData.ResultUnBlockedCrouching = 29;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 30;

            b.hitData.AttackStart = 3.0f;
            // Up to three hits at 3.0 unblocked or 1.0 blocked, with HitDelay 0.1, give at most 9
            // or 3. Every normal attack here sets DamageBlocked to 0.0, whereas this set's blocked
            // hits still deal damage.
            b.hitData.MaxHits = 3;
            b.hitData.HitDelay = 0.1f;
            b.hitData.DamageBlocked = 1.0f;
            b.hitData.DamageUnBlocked = 3.0f;

            b.invincibleStart = 0.0f;
            b.invincibleEnd = 7.0f;
            b.energyCost = 10;

            // AttackScale is turned on for 33 and 35 but not for 34.
            b.hitData.AttackScale = true;

            // This set strikes with the right ankle and shin.
            b.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Shin");

            b.sound = "Special1";
            b.endTimeDelay = 5.0f;

            b = fighter.animContainer.animSets[34];

            // Set 34 allows up to 2 hits at 4.0 unblocked (8 in total) or 1.0 blocked (2 in
            // total), with HitDelay 0.05.
            b.hitData.MaxHits = 2;
            b.hitData.HitDelay = 0.05f;
            b.hitData.DamageBlocked = 1.0f;
            b.hitData.DamageUnBlocked = 4.0f;

            b.energyCost = 10;
            b.hitData.ResultUnBlockedStanding = 29;
            b.hitData.ResultBlockedStanding = 20; //block standing;
            b.hitData.ResultUnBlockedCrouching = 29;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 29;

            b.hitData.AttackStart = 4.0f;
            // -1 is stored in place of a bone from GetBone, so no bone is assigned as this
            // special's striking part.
            b.hitData.AttackPart1 = -1;
            b.hitData.AttackPart2 = -1;

            b.sound = "Special1";

            b.timeModifier = 0.55f;
            b.motionVectorTimeEnd = 6.0f;
            // slowTimeOnHit is set to false only on this set; 33 and 35 leave it as it was.
            b.slowTimeOnHit = false;
            b.endTimeDelay = 5.0f;

            b = fighter.animContainer.animSets[35];
            // Set 35 costs 30, three times the cost of 33 and 34. It moves +0.9 on z until 13.0
            // and is invincible over the same 0.0 to 13.0 span.
            b.motionVector = new Vector3(0, 0, 0.9f);
            b.motionVectorTimeEnd = 13.0f;
            b.energyCost = 30;

            b.invincibleStart = 0.0f;
            b.invincibleEnd = 13.0f;

            b.hitData.ResultUnBlockedStanding = 29;
            b.hitData.ResultBlockedStanding = 20; //block standing;
            b.hitData.ResultUnBlockedCrouching = 29;
            b.hitData.ResultBlockedCrouching = 23;
            b.hitData.ResultUnBlockedAir = 29;

            // Six hits at 3.5 give up to 21 unblocked and six at 0.5 give 3 blocked, the highest
            // possible total of any set configured here.
            b.hitData.DamageBlocked = 0.5f;
            b.hitData.DamageUnBlocked = 3.5f;
            b.hitData.MaxHits = 6;
            b.hitData.HitDelay = 0.05f;
            b.hitData.AttackScale = true;

            b.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            b.hitData.AttackPart2 = fighter.GetBone("Right_Shin");

            b.sound = "Hit2";

            // This is the only set here that turns on setSlowTimeAtStart, with slowTime 0.01 and
            // slowTimeLength 0.5. Its AttackStart of 3.0 matches set 33's.
            b.setSlowTimeAtStart = true;
            b.slowTime = 0.01f;
            b.slowTimeLength = 0.5f;
            b.endTimeDelay = 5.0f;
            b.hitData.AttackStart = 3.0f;
        }
    }
