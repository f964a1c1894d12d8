/*
 * Sets up the Klyde fighter's animation slots, special moves, standing and crouching attack data
 * and AI choice weights, and launches its special-move projectiles while those moves play. The
 * init methods write into fighter.animContainer.animSets by literal slot index, so InitKlyde_Anims
 * must fill a slot before any other method here touches it. InitFighter runs the Anims, Specials
 * and AITendencies steps in that order, then its own shared passes, which address slots by
 * XyFighterAnims name and overwrite whatever was left at those indices. UpdateKlyde_Special is
 * reached through UpdateSpecial and turns the current set and its time into projectile launches,
 * counting them on fighter.nbrProjectileEmitted.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XyAnimSpace;
using XyObjectSpace;

public partial class FighterInit
{
    /// <summary>
    /// Loads every animation slot this fighter uses from .xas clips and tunes playback per slot.
    /// Slot numbers are literals and must line up with the XyFighterAnims slots that InitFighter
    /// and its shared passes later address by name, because those later writes land on whatever set
    /// sits at that index. Several slots reuse one clip and differ only in the fields set after
    /// loading.
    /// </summary>
    public void InitKlyde_Anims(Fighter fighter)
    {
        
        //0, Idle standing
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/IdleStanding.xas", 0, true);

        //1, Idle Crouching
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/IdleCrouching.xas", 1, true);

        //2, Run
        fighter.LoadAnimSet("Content/Skinned/Max_2/Run.xas", 2, true);
        // The run slot takes its clip from the Max_2 folder, as slots 29 to 32 below do, while the
        // rest use Klyde_2; only this slot gets the 1.5 modifier in this group.
        fighter.animContainer.animSets[2].timeModifier = 1.5f;

        //3, Jump, Neutral
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/JumpUp.xas", 3, true);

        //5, Jump, Backward
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/JumpUp.xas", 5, true);

        //4, Jump, Forward
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/JumpUp.xas", 4, true);

        // All three jump slots read the same JumpUp clip, so neutral, forward and backward differ
        // only in fields set elsewhere, such as the motionVector InitBlocks gives
        // e_Set_JumpForward and e_Set_JumpBack. Loading 5 before 4 changes nothing because each
        // call fills its own index; all three get 1.5 and the eJump type here.
        fighter.animContainer.animSets[3].timeModifier = 1.5f;
        fighter.animContainer.animSets[5].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

        //6, stepForward
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/StepForward.xas", 6, true);
        //7, stepBackward
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/StepBackward.xas", 7, true);
        // Both step slots play at the plain modifier of 1.0; InitFighter later also calls
        // DoubleFrames on e_Set_StepForward and e_Set_StepBack.
        fighter.animContainer.animSets[6].timeModifier = 1.0f;
        fighter.animContainer.animSets[7].timeModifier = 1.0f;

        
        //8, shadowJump
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/ShadowEvade.xas", 8, true);
        // The shadow evade is invincible from time 0, skips collision checks, moves along (0, 0,
        // 1) until time 100, costs 10 energy and uses the same endTimeDelay of 5 that the specials
        // use.
        fighter.animContainer.animSets[8].invincibleStart = 0.0f;
        fighter.animContainer.animSets[8].checkColl = false;
        fighter.animContainer.animSets[8].motionVector = new Vector3(0, 0, 1);
        fighter.animContainer.animSets[8].timeModifier = 1.5f;
        fighter.animContainer.animSets[8].motionVectorTimeEnd = 100;
        fighter.animContainer.animSets[8].energyCost = 10.0f;
        fighter.animContainer.animSets[8].endTimeDelay = 5;

        //9, High Attack1, (quick) (standing)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HighQuickAttack1.xas", 9, true);

        //10, High Attack2, (quick) (standing)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HighQuickAttack2.xas", 10, true);

        //11, High Attack1, (hard) (standing)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HighHardAttack1.xas", 11, true);

        //12, High Attack2, (hard) (standing)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HighHardAttack2.xas", 12, true);

        //13, Low Attack1, (quick) (crouching)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/LowQuickAttack1.xas", 13, true);

        //14, Low Attack2, (quick) (crouching)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/LowQuickAttack2.xas", 14, true);

        //15, Low Attack1, (hard) (crouching)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/LowHardAttack1.xas", 15, true);

        //16, Low Attack2, (hard) (crouching)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/LowHardAttack2.xas", 16, true);

        //17, Air Attack1, (quick) (jumping)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/AirQuickAttack1.xas", 17, true);

        //18, Air Attack2, (quick) (jumping)
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/AirQuickAttack2.xas", 18, true);

        //19, Block High
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockHigh.xas", 19, true);
        // Slots 19 and 20 share the BlockHigh clip and differ only in timeModifier, 0.5 against
        // 0.25. The attack tables below send quick hits that are blocked to 19 and hard or special
        // hits to 20.
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockHigh.xas", 20, true);
        fighter.animContainer.animSets[19].timeModifier = 0.5f;
        fighter.animContainer.animSets[20].timeModifier = 0.25f;

        //22, Block Low
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockLow.xas", 22, true);
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockLow.xas", 23, true);
        // Both low-block slots are marked eCrouching; the same 0.5 and 0.25 split as 19 and 20
        // follows. Quick attacks send blocked crouching opponents to 22, hard ones and specials to
        // 23.
        fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[22].timeModifier = 0.5f;
        fighter.animContainer.animSets[23].timeModifier = 0.25f;

        //25, HitHigh
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HitHigh.xas", 25, true);
        // 25 and 26 load the same HitHigh clip with equal 0.85 modifiers; quick attacks use 25 and
        // hard attacks and the knife projectiles use 26, so the two can be tuned apart without
        // touching the attack tables.
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HitHigh.xas", 26, true);
        fighter.animContainer.animSets[25].timeModifier = 0.85f;
        fighter.animContainer.animSets[26].timeModifier = 0.85f;

        //27, HitLow
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HitLow.xas", 27, true);
        // The low-hit pair 27 and 28 follows the same split as 25 and 26 and is also marked
        // eCrouching.
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/HitLow.xas", 28, true);
        fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[27].timeModifier = 0.85f;
        fighter.animContainer.animSets[28].timeModifier = 0.85f;
      
        //29, HitFlyBack
        fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyBack.xas", 29, false);
        // Slots 29 and 30 are the two loaded with false that name 31, the get-up clip, as
        // nextAnimSet, so a fly-back or fly-up hit is followed by getting up.
        fighter.animContainer.animSets[29].nextAnimSet = 31;

        //30, HitFlyUp
        fighter.LoadAnimSet("Content/Skinned/Max_2/HitFlyUp.xas", 30, false);
        fighter.animContainer.animSets[30].nextAnimSet = 31;
        //31, getUp
        
        fighter.LoadAnimSet("Content/Skinned/Max_2/Getup_FromFaceUp.xas", 31, false);
        // Getting up plays at a modifier of 2.0 and is given no nextAnimSet here.
        fighter.animContainer.animSets[31].timeModifier = 2.0f;

        //32, KO
        fighter.LoadAnimSet("Content/Skinned/Max_2/KO.xas", 32, true);

        //33, klydeSpecial1
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/Special1.xas", 33, true);

        //35, klydeSpecial1
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/Special1.xas", 35, true);

        //34, klydeSpecial2
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/Special2.xas", 34, true);

        //36, taunt
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/Dance1.xas", 36, true);
        // The taunt is typed eMotion with the HitGuitar sound at 1.9. InitAttackInterrupts later
        // sets the animType of e_Set_Dance to eDance, replacing an eMotion written on that slot.
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[36].sound = "HitGuitar";
        fighter.animContainer.animSets[36].timeModifier = 1.9f;




       
        // Slots 21 and 24 take the high and low block clips already used by 19, 20, 22 and 23,
        // with no tuning of their own here.
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockHigh.xas", 21, true);
        fighter.LoadAnimSet("Content/Skinned/Klyde_2/BlockLow.xas", 24, true);
        
        // The trail colour is an RGBA Vector4: full blue at full alpha.
        fighter.AttackTrailColor = new Vector4(0, 0, 1, 1);
    }
    

    /// <summary>
    /// Loads the two projectile models and sets energy cost, timing and hit tables for the special
    /// slots 33, 34 and 35. The model loads must come first because UpdateKlyde_Special passes
    /// KlydeProj and KlydeProj2 to every projectile it spawns. The Result fields name slots from
    /// InitKlyde_Anims: 29 is fly back, 30 fly up, and 20 and 23 the block slots with the 0.25
    /// modifier.
    /// </summary>
    public void InitKlyde_Specials(Fighter fighter)
    {
        KlydeProj.Load("Content/Skinned/KlydeKnife/Knife.xso");
        KlydeProj2.Load("Content/Skinned/KlydeBall/KlydeBall.xso");

        XyBoneAnimKeySet set;

        //special 1, fires two knives
        set = fighter.animContainer.animSets[33];
        
        //disable interrupts for this special
        set.interrupts.nbrInterruptAnims = 0;
        // With zero interrupt entries special 1 lists no follow-up sets; it plays at 0.65 and
        // costs 10 energy.
        set.timeModifier = 0.65f;
        set.energyCost = 10;
        // Unblocked standing and crouching opponents go to 29 and air ones to 30; blocked hits go
        // to 20 or 23 by stance.
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 30;
        // Blocked hits deal 2 against 20 unblocked, a tenfold gap.
        set.hitData.DamageBlocked = 2;
        set.hitData.DamageUnBlocked = 20;
        // AttackScale is false here but true on special 3. AttackPart1 and AttackPart2 take -1
        // where the standing attacks take a GetBone result, so no bone is named for this set.
        set.hitData.AttackScale = false;
        set.hitData.AttackPart1 = -1;
        set.hitData.AttackPart2 = -1;
        set.endTimeDelay = 5;

        //special 2, fires one large ball
        set = fighter.animContainer.animSets[34];
        // This set allows 2 hits with HitDelay 0.05, while the ball that UpdateKlyde_Special
        // spawns for slot 34 carries its own XyHitData with MaxHits 1 and damage 1 and 6, so the
        // set's values and the ball's are separate.
        set.hitData.MaxHits = 2;
        set.hitData.HitDelay = 0.05f;
        set.hitData.DamageBlocked = 1;
        set.hitData.DamageUnBlocked = 4;
        set.energyCost = 10;
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        // Unlike special 1, air hits also go to 29 instead of 30.
        set.hitData.ResultUnBlockedAir = 29;
        // AttackStart 4 is set on the set's hit data; the ball itself is fired once the set's time
        // reaches 2.
        set.hitData.AttackStart = 4;
        set.hitData.AttackPart1 = -1; 
        set.hitData.AttackPart2 = -1;
        set.timeModifier = 0.85f;
        // slowTimeOnHit is switched off for this special only; specials 1 and 3 leave it as
        // loading gave it.
        set.slowTimeOnHit = false;
        set.endTimeDelay = 5;


        //special 3, fires two knives with slow time at start
        set = fighter.animContainer.animSets[35];
        // Special 3 uses the same knife clip as special 1 but costs 30, three times the other two,
        // with 0.5 blocked and 6 unblocked damage, up to 3 hits at HitDelay 0.95 and AttackScale
        // true.
        set.energyCost = 30;
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0.5f;
        set.hitData.DamageUnBlocked = 6;
        set.hitData.MaxHits = 3;
        set.hitData.HitDelay = 0.95f;
        set.hitData.AttackScale = true;
        set.hitData.AttackPart1 = -1;
        set.hitData.AttackPart2 = -1;
        // Time is slowed from the start of the set: slowTime 0.01 for a slowTimeLength of 0.5.
        set.setSlowTimeAtStart = true;
        set.slowTime = 0.01f;
        set.slowTimeLength = 0.5f;
        set.endTimeDelay = 5;
    }

    /// <summary>
    /// Fills the AI choice tables for far, mid and close range. total is passed by ref to every
    /// call, and OverallRange takes its final value. Each table therefore has to start from 0.
    /// </summary>
    public void InitKlyde_AITendencies(Fighter fighter)
    {
        // The three tables end at 20 (far), 21 (mid) and 72 (close); each weight's share of its
        // table is its weight over that sum.
        int total = 0; 

        //KO Air Counter
        fighter.AIControl.AirCounter = 34;

        // Set Tendenies 
        // Set the Far Tendencies for the round
        fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(4, ref total);//f1
        fighter.AIControl.Tendency.FarTendencies.Actions[35].SetDicisionRange(2, ref total);//f3
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref total);//taunt
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref total);//Shadow Evade
        // Running forward carries 10 of the 20 far weight, half the table; the two specials take
        // 6, and taunt and evade 2 each.
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref total);//run Forward
        fighter.AIControl.Tendency.FarTendencies.OverallRange = total;

        // Resetting total here keeps the mid ranges from continuing on from the far total.
        total = 0;
        //Set the Mid Tendencies for the round
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(1, ref total);//f1
        fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(1, ref total);//f3
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref total);//Shadow Evade
        // In the mid table running (10) and jumping forward (6) make up 16 of 21, with single
        // weights on specials 1 and 3 and on the evade.
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref total);//Step Forward
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref total);//jump Forward
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref total);//run Forward
        fighter.AIControl.Tendency.MidTendencies.OverallRange = total;

        // Resets total again so the close table starts from zero.
        total = 0;
        //Set the Close Tendencies for the round
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref total);//f1
        // Special 2, slot 34, appears only in the close table.
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref total);//f2
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref total);//f3
        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref total);//Forward run
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(1, ref total);//Shadow Evade
        // The eight basic attacks weigh 50 of 72: the first quick high and low attacks 10 each,
        // the other six 5 each.
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref total);//highQuick1
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref total);//highQuick2
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref total);//highHard1
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref total);//highHard2
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref total);//LowQuick1
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref total);//LowQuick2
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref total);//LowHard1
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref total);//LowHard2

        // The five movement entries add 2 each, 10 in all, bringing total from 62 to 72 before it
        // is stored.
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref total);//Step Forward
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref total);//Step backward
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref total);//Jump Netural
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref total);//Jump Backward
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref total);//Jump Forward
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = total;

    }

    /// <summary>
    /// Launches the special-move projectiles for whichever of slots 33, 34 and 35 is playing and
    /// does nothing for any other slot. Each branch builds a fresh XyHitData for the projectile,
    /// turns a local direction by fighter.matrix and fires only when the set's time has passed a
    /// threshold and fighter.nbrProjectileEmitted shows how many shots this use has made. It relies
    /// on that counter being 0 when a special begins, and fires at most one projectile per call, so
    /// later shots come on later calls.
    /// </summary>
    public void UpdateKlyde_Special(Fighter fighter, XyProjectileManager projMan)
    {
        //special attack
        XyHitData data = new XyHitData();
        if (fighter.animContainer.currentSet == 33)
        {
            // (0, 0.3, 1) tilts the knife upward before Rotate turns it to the fighter's facing;
            // the vector is not normalised, its length is about 1.04.
            Vector3 dir = new Vector3(0, 0.3f, 1);
            dir = fighter.matrix.Rotate(dir);
            data.MaxHits = 1;
            data.NbrHits = 0;
            data.LastHitTime = 0.0f;
            data.DamageBlocked = 1.0f;
            data.DamageUnBlocked = 6.0f;
            // This hit data belongs to the projectile and is rebuilt on each call; it differs from
            // slot 33's own hitData from InitKlyde_Specials, for example 6 unblocked damage here
            // against 20 there, and 26 against 29 for standing hits.
            data.HitVector = new Vector3(0, 0, -0.2f);
            data.ResultUnBlockedStanding = 26;
            data.ResultBlockedStanding = 20;
            data.ResultUnBlockedCrouching = 28;
            data.ResultBlockedCrouching = 23;
            data.ResultUnBlockedAir = 26;

            // Radii of 0.7 on each axis; special 3 uses 1.5 and the ball 8.
            Vector3 radii = new Vector3(0.7f, 0.7f, 0.7f);

            // Each branch tests time and count together: the first knife needs time 1 and no prior
            // shot, the second time 6 and one prior shot. Because of else-if, a call that finds
            // time already past 6 with count 0 fires only the first knife, and the second follows
            // on the next call.
            if (fighter.animContainer.time >= 1 && fighter.nbrProjectileEmitted == 0)
            {
                //add proj, first knife
                projMan.AddProjectile(radii, 1.3f, 40, dir, KlydeProj,
                                        fighter.posOrient.position + new Vector3(0, 4.5f, 0),
                                        fighter, data, new Vector3(0, 0, 0));
                // The count rises right after AddProjectile so this threshold cannot fire again on
                // later calls of the same use.
                fighter.nbrProjectileEmitted++;
                // GetLastAdded is read straight after AddProjectile to reach the knife just
                // spawned and give it gravity 0.03; the Metal sound follows.
                projMan.GetLastAdded().gravity = 0.03f;
                ALLETIX.Alletix.Instance.Audio.PlaySound("Metal");
            }
            else if (fighter.animContainer.time >= 6 && fighter.nbrProjectileEmitted == 1)
            {
                //add proj, second knife
                projMan.AddProjectile(radii, 1.3f, 40, dir, KlydeProj,
                                        fighter.posOrient.position + new Vector3(0, 5.0f, 0),
                                        fighter, data, new Vector3(0, 0, 0));
                // The increment spans two lines but is one statement; it moves the count to 2,
                // which neither branch accepts, so no third knife comes from this set.
                fighter.nbrProjectileEmitted++
                    ;
                projMan.GetLastAdded().gravity = 0.03f;
                ALLETIX.Alletix.Instance.Audio.PlaySound("Metal");
            }
        }
        else if (fighter.animContainer.currentSet == 34)
        {
            // The ball travels flat along the fighter's facing, with no upward tilt.
            Vector3 dir = new Vector3(0, 0.0f, 1);
            dir = fighter.matrix.Rotate(dir);
            data.MaxHits = 1;
            data.NbrHits = 0;
            data.LastHitTime = 0.0f;
            data.DamageBlocked = 1.0f;
            data.DamageUnBlocked = 6.0f;
            data.HitVector = new Vector3(0, 0, -0.2f);
            data.ResultUnBlockedStanding = 29;
            data.ResultBlockedStanding = 20;
            data.ResultUnBlockedCrouching = 29;
            data.ResultBlockedCrouching = 23;
            data.ResultUnBlockedAir = 29;

            // Radii of 8 on each axis make the ball far larger than either knife, and it spawns
            // one unit ahead along dir at height 5.
            Vector3 radii = new Vector3(8, 8, 8);

            // The ball needs time 2 and count 0; after it the count is 1, which this branch no
            // longer matches, so one ball is fired per use.
            if (fighter.animContainer.time >= 2 && fighter.nbrProjectileEmitted == 0)
            {
                //add proj, ball
                projMan.AddProjectile(radii, 0f, 5, dir, KlydeProj2,
                                        fighter.posOrient.position + new Vector3(0, 5f, 0) + dir * 1f,
                                        fighter, data, new Vector3(0, 0, 0));
                fighter.nbrProjectileEmitted++;
                // destructable is cleared on the ball only; the knives keep whatever AddProjectile
                // gave them.
                projMan.GetLastAdded().destructable = false;

                ALLETIX.Alletix.Instance.Audio.PlaySound("HitKO");
            }
        }
        else if (fighter.animContainer.currentSet == 35)
        {
            // Special 3 fires knives on the same timings, heights and tilt as special 1, but with
            // its own hit data and radii.
            Vector3 dir = new Vector3(0, 0.3f, 1);
            dir = fighter.matrix.Rotate(dir);
            // Up to 5 hits with HitDelay 0.05 at 2.5 unblocked damage each; five hits total 12.5
            // against 6 for one knife of special 1.
            data.MaxHits = 5;
            data.NbrHits = 0;
            data.LastHitTime = 0.0f;
            data.HitDelay = 0.05f;
            data.DamageBlocked = 0.5f;
            data.DamageUnBlocked = 2.5f;
            data.HitVector = new Vector3(0, 0, -0.2f);
            data.ResultUnBlockedStanding = 26;
            data.ResultBlockedStanding = 20;
            data.ResultUnBlockedCrouching = 28;
            data.ResultBlockedCrouching = 23;
            data.ResultUnBlockedAir = 26;

            // Radii of 1.5, over twice the 0.7 used by special 1.
            Vector3 radii = new Vector3(1.5f, 1.5f, 1.5f);

            if (fighter.animContainer.time >= 1 && fighter.nbrProjectileEmitted == 0)
            {
                //add proj, first knife
                projMan.AddProjectile(radii, 1.3f, 40, dir, KlydeProj,
                                        fighter.posOrient.position + new Vector3(0, 4.5f, 0),
                                        fighter, data, new Vector3(0, 0, 0));
                fighter.nbrProjectileEmitted++;
                projMan.GetLastAdded().gravity = 0.03f;
                ALLETIX.Alletix.Instance.Audio.PlaySound("Metal");
            }
            else if (fighter.animContainer.time >= 6 && fighter.nbrProjectileEmitted == 1)
            {
                //add proj, second knife
                projMan.AddProjectile(radii, 1.3f, 40, dir, KlydeProj,
                                        fighter.posOrient.position + new Vector3(0, 5.0f, 0),
                                        fighter, data, new Vector3(0, 0, 0));
                fighter.nbrProjectileEmitted++
                    ;
                projMan.GetLastAdded().gravity = 0.03f;
                ALLETIX.Alletix.Instance.Audio.PlaySound("Metal");
            }
        }
    }
    /// <summary>
    /// Sets interrupt chains, hit tables, hitting bones, sounds and sizes for the four standing
    /// attacks, slots 9 to 12. Each interrupt list names the sets this attack may switch to once
    /// its time reaches interruptStart, and nbrInterruptAnims says how many leading entries of
    /// interrupAnims count. InitAttackInterrupts, which InitFighter runs after the per-character
    /// steps, writes interrupts and HitVector again on the attack slots it names, so values written
    /// here last only where that pass does not reach.
    /// </summary>
    public void InitKlyde_StandingAttacks(Fighter fighter)
    {
        XyBoneAnimKeySet set;

        //9, High Attack1, (quick) (standing)
        set = fighter.animContainer.animSets[9];
        // Quick high 1 may chain into 10, 11 and 12 and the three specials from time 8; six
        // entries are written with a count of 6, so count and entries must change together.
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8;
        set.interrupts.interrupAnims[0] = 10;
        set.interrupts.interrupAnims[1] = 11;
        set.interrupts.interrupAnims[2] = 12;
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;
        // Quick hits send opponents to 25 or 27 unblocked and to 19 or 22 blocked, the block slots
        // with the 0.5 modifier.
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = 19;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = 22;
        set.hitData.ResultUnBlockedAir = 25;
        // Blocked quick hits deal 0 damage and unblocked ones 5.
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 5;
        // AttackStart 2 with the left wrist and elbow bones from GetBone.
        set.hitData.AttackStart = 2;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4;

        //change size of punching collider.
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);


        //11, High Attack1, (hard) (standing)
        set = fighter.animContainer.animSets[11];
        // Hard high 1 may chain only into the three specials, from time 10.
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // The fighter moves along (0, 0, 0.5) until motionVectorTimeEnd 5.
        set.motionVector = new Vector3(0, 0, 0.5f);
        set.motionVectorTimeEnd = 5;
        // Hard hits use 26 and 28 unblocked and the 0.25-modifier block slots 20 and 23 blocked,
        // with 8 unblocked damage.
        set.hitData.ResultUnBlockedStanding = 26;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 28;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 26;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 8;
        set.hitData.AttackStart = 2;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4;

        //change size of punching collider. REDUCE
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        // Both hard high attacks get 0.9, while the quick ones keep whatever modifier loading gave
        // them.
        set.timeModifier = 0.9f;


        //10, High Attack2, (quick) (standing)
        set = fighter.animContainer.animSets[10];
        // Quick high 2 opens its window later than quick high 1, at 10 against 8, and lists the
        // two hard high attacks and the specials, five entries.
        set.interrupts.nbrInterruptAnims = 5;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 11;
        set.interrupts.interrupAnims[1] = 12;
        set.interrupts.interrupAnims[2] = 33;
        set.interrupts.interrupAnims[3] = 34;
        set.interrupts.interrupAnims[4] = 35;
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = 19;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = 22;
        set.hitData.ResultUnBlockedAir = 25;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 5;
        // This attack uses the left ankle and shin instead of the arm, and AttackStart 4 instead
        // of 2.
        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.endTimeDelay = 4;

        //change size of punching collider.
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);


        //12, High Attack2, (hard) (standing)
        set = fighter.animContainer.animSets[12];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        set.motionVector = new Vector3(0, 0, 0.5f);
        set.motionVectorTimeEnd = 5;
        // Hard high 2 sends unblocked opponents in every stance to 29, the fly-back slot that
        // chains to get-up, and deals 12, the most of the four.
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 12;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.endTimeDelay = 4;

        //change size of punching collider. REDUCE
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        set.timeModifier = 0.9f;
    }
    /// <summary>
    /// Mirrors the standing setup for the crouching attacks, slots 13 to 16, and also marks each
    /// one eCrouching. InitFighter later sets the nextAnimSet of e_Set_LowQuick1, e_Set_LowQuick2,
    /// e_Set_LowHard1 and e_Set_LowHard2 to e_Set_IdleCrouching.
    /// </summary>
    public void InitKlyde_CrouchingAttacks(Fighter fighter)
    {
        XyBoneAnimKeySet set;

        //13, Low Attack1, (quick) (crouching)
        set = fighter.animContainer.animSets[13];
        // Low quick 1 may chain into 14, 15, 16 and the specials from time 8, six entries.
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8;
        set.interrupts.interrupAnims[0] = 14;
        set.interrupts.interrupAnims[1] = 15;
        set.interrupts.interrupAnims[2] = 16;
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = 19;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = 22;
        set.hitData.ResultUnBlockedAir = 25;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 5;
        set.hitData.AttackStart = 2;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        // Apart from eCrouching, the hit table, damage, start and bones match slot 9.
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;

        //change size of punching collider.
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);

        //15, Low Attack1, (hard) (crouching)
        set = fighter.animContainer.animSets[15];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // Low hard 1 moves along (0, 0, 0.85) until time 5, further than the 0.5 of the other hard
        // attacks, and hits with the left leg.
        set.motionVector = new Vector3(0, 0, 0.85f);
        set.motionVectorTimeEnd = 5;
        set.hitData.ResultUnBlockedStanding = 26;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 28;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 26;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 8;
        set.hitData.AttackStart = 2;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "KickPunch1";
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;

        //change size of punching collider. REDUCE
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        set.timeModifier = 0.9f;

        //14, Low Attack2, (quick) (crouching)
        set = fighter.animContainer.animSets[14];
        // Low quick 2's list names 11, 12 and the three specials, five entries from time 10.
        set.interrupts.nbrInterruptAnims = 5;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 11;
        set.interrupts.interrupAnims[1] = 12;
        set.interrupts.interrupAnims[2] = 33;
        set.interrupts.interrupAnims[3] = 34;
        set.interrupts.interrupAnims[4] = 35;
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = 19;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = 22;
        set.hitData.ResultUnBlockedAir = 25;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 5;
        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;

        //change size of punching collider.
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);

        //16, Low Attack2, (hard) (crouching)
        set = fighter.animContainer.animSets[16];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // Low hard 2 ends its motion at time 3, two earlier than the other hard attacks, and sends
        // unblocked opponents to 29.
        set.motionVector = new Vector3(0, 0, 0.5f);
        set.motionVectorTimeEnd = 3;
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 12;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;

        //change size of punching collider. REDUCE
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        set.timeModifier = 0.9f;
    }
}
