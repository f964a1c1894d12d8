/*
 * Loads one fighter's animation clips into numbered slots, configures how each slot behaves, and
 * spawns projectiles during two special moves. InitCarla_Anims fills
 * fighter.animContainer.animSets from clip files. InitJack_ActionData sets each slot's type,
 * motion, stance and sound, then calls InitJack_StandingAttacks and InitJack_CrouchingAttacks to
 * set hit and chain data for slots 9 to 16. UpdateJack_Special watches for slot 33 or 35 and fires
 * a projectile pair once per use, gated by the fighter's nbrProjectileEmitted counter. Slot
 * indices tie all of this together: interrupt lists, hit result fields and nextAnimSet all name
 * other slots by number.
 */
using XyAnimSpace;
using XyObjectSpace;
using Microsoft.Xna.Framework;
using ALLETIX;

public partial class FighterInit
{
    /// <summary>
    /// Both branches spawn the same two-projectile pattern from the same spawn point and differ
    /// only in hit data, scale and the last AddProjectile argument. Nothing happens while any other
    /// slot plays, before time 5 of slots 33 or 35, or once the counter is nonzero.
    /// </summary>
    public void UpdateJack_Special(Fighter fighter, XyProjectileManager projMan)
    {
        // The nbrProjectileEmitted == 0 test makes this fire only once. After a pair is spawned
        // the counter is 1, so later calls skip both branches until other code sets it back to
        // zero.
        if (fighter.animContainer.currentSet == 33 && fighter.animContainer.time >= 5.0f && fighter.nbrProjectileEmitted == 0)
        {
            // vel is only used to offset the spawn point forward from the fighter. Rotating it by
            // the fighter's matrix makes the offset follow the direction the fighter faces, not
            // the world z axis.
            Vector3 vel = new Vector3(0, 0, 0.5f);
            vel = fighter.matrix.Rotate(vel);
            XyHitData hitData;
            hitData = new XyHitData();
            // MaxHits 1 with a 0.001 HitDelay lets each projectile from this branch land a single
            // hit. The slot 35 branch allows three hits spaced 0.1 apart.
            hitData.MaxHits = 1;
            hitData.NbrHits = 0;
            hitData.LastHitTime = 0;
            hitData.HitDelay = 0.001f;
            hitData.HitVector = new Vector3(0, 0.0f, 0.2f);
            hitData.DamageBlocked = 1.0f;
            hitData.DamageUnBlocked = 5.0f;
            // These result numbers match slots set up in InitJack_ActionData. 29 and 30 are the
            // eHit slots with the HitKO sound and a backward motion vector. 20 is a high block
            // slot and 23 a low block slot.
            hitData.ResultUnBlockedStanding = 29;
            hitData.ResultBlockedStanding = 20;
            hitData.ResultUnBlockedCrouching = 29;
            hitData.ResultBlockedCrouching = 23;
            hitData.ResultUnBlockedAir = 30;

            // The slot 33 projectiles are drawn at 0.7 scale, while the slot 35 ones use 2.7. This
            // is the main visible difference between the two specials.
            Vector3 scale = new Vector3(0.7f);

            // The two launch velocities fan the pair downward. vel1 moves 0.4 forward and drops
            // 0.2, while vel2 moves 0.2 forward and drops 0.4. Both are rotated into the fighter's
            // facing so the spread follows the fighter.
            Vector3 vel1 = new Vector3(0, -0.2f, 0.4f);
            Vector3 vel2 = new Vector3(0, -0.4f, 0.2f);
            vel1 = fighter.matrix.Rotate(vel1);
            vel2 = fighter.matrix.Rotate(vel2);

            // Both projectiles start at the same point: the fighter position, raised 12 on y, plus
            // four times the rotated vel. For a matrix that leaves vectors unchanged, that is
            // position + (0, 12, 2). Only the velocity separates the two.
            projMan.AddProjectile(scale, 1.0f, 60, vel1, JackProj, fighter.posOrient.position + new Vector3(0, 12, 0) + vel * 4, fighter, hitData, new Vector3(0, 0, 0));
            projMan.AddProjectile(scale, 1.0f, 60, vel2, JackProj, fighter.posOrient.position + new Vector3(0, 12, 0) + vel * 4, fighter, hitData, new Vector3(0, 0, 0));
            // The counter goes up by one per pair, not per projectile. Any check of
            // nbrProjectileEmitted therefore counts volleys.
            fighter.nbrProjectileEmitted++;
            Alletix.Instance.Audio.PlaySound("Metal");
        }
        else if (fighter.animContainer.currentSet == 35 && fighter.animContainer.time >= 5.0f && fighter.nbrProjectileEmitted == 0)
        {
            // This is the slot 35 counterpart of the branch above, with the same timing gate and
            // spawn point. It has heavier hit data and a larger projectile.
            Vector3 vel = new Vector3(0, 0, 0.5f);
            vel = fighter.matrix.Rotate(vel);
            XyHitData hitData;
            hitData = new XyHitData();
            // Up to three hits at least 0.1 apart, with a HitVector whose y is -1. The slot 33
            // branch uses y 0 with the same 0.2 forward component.
            hitData.MaxHits = 3;
            hitData.NbrHits = 0;
            hitData.LastHitTime = 0;
            hitData.HitDelay = 0.1f;
            hitData.HitVector = new Vector3(0, -1f, 0.2f);
            hitData.DamageBlocked = 1.0f;
            hitData.DamageUnBlocked = 5.0f;
            hitData.ResultUnBlockedStanding = 29;
            hitData.ResultBlockedStanding = 20;
            hitData.ResultUnBlockedCrouching = 29;
            hitData.ResultBlockedCrouching = 23;
            hitData.ResultUnBlockedAir = 30;

            // At 2.7 scale these projectiles are nearly four times the size of the slot 33 pair's
            // 0.7.
            Vector3 scale = new Vector3(2.7f);

            // Unlike vel, vel1 and vel2, pvel is not rotated by the fighter's matrix. It is passed
            // as written, (0, 0, 0.6), whichever way the fighter faces.
            Vector3 pvel = new Vector3(0, 0, 0.6f);
            Vector3 vel1 = new Vector3(0, -0.2f, 0.4f);
            Vector3 vel2 = new Vector3(0, -0.4f, 0.2f);
            vel1 = fighter.matrix.Rotate(vel1);
            vel2 = fighter.matrix.Rotate(vel2);

            // The last argument is pvel here, where the slot 33 branch passes a zero vector. The
            // other arguments besides scale and hitData match.
            projMan.AddProjectile(scale, 1.0f, 60, vel1, JackProj, fighter.posOrient.position + new Vector3(0, 12, 0) + vel * 4, fighter, hitData, pvel);
            projMan.AddProjectile(scale, 1.0f, 60, vel2, JackProj, fighter.posOrient.position + new Vector3(0, 12, 0) + vel * 4, fighter, hitData, pvel);
            // As in the slot 33 branch, one increment per pair of projectiles.
            fighter.nbrProjectileEmitted++;
            Alletix.Instance.Audio.PlaySound("Metal");
        }
    }
    /// <summary>
    /// Sets the standing attack slots 9 to 12. These cover two wrist/elbow attacks and two
    /// ankle/shin attacks. Each gets a chain list, hit results, damage, attack start, the two bones
    /// used for contact, a sound, an end delay and a HitVector. Fields are written through the
    /// local set, which is reassigned to the next slot after each block.
    /// </summary>
    public void InitJack_StandingAttacks(Fighter fighter)
    {
        // Slot 9 has the widest chain list: the other three standing attacks plus the special
        // slots 33, 34 and 35. nbrInterruptAnims must equal the number of interrupAnims entries
        // written, six here.
        XyBoneAnimKeySet set = fighter.animContainer.animSets[9];
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8;
        set.interrupts.interrupAnims[0] = 10;
        set.interrupts.interrupAnims[1] = 11;
        set.interrupts.interrupAnims[2] = 12;
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;
        // Slots 9 and 10 send targets to 25, 19, 27 and 22. The harder slot 11 uses 26, 20, 28 and
        // 23, and slot 12 uses 29 standing, crouching and in the air, the slot given the HitKO
        // sound and knock-back motion.
        set.hitData.ResultUnBlockedStanding = 25;
        set.hitData.ResultBlockedStanding = 19;
        set.hitData.ResultUnBlockedCrouching = 27;
        set.hitData.ResultBlockedCrouching = 22;
        set.hitData.ResultUnBlockedAir = 25;
        // Blocked damage is 0 for every standing attack. Unblocked damage rises from 5 for slots 9
        // and 10 to 8 for slot 11 and 12 for slot 12.
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 5;
        // AttackStart is 2 for the wrist attacks (slots 9 and 11) and 4 for the ankle attacks
        // (slots 10 and 12).
        set.hitData.AttackStart = 2;
        // The two bones are looked up by name on the fighter's skeleton. A name missing from the
        // loaded model gives whatever GetBone returns for an unknown bone.
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);
        // Slot 11 can chain only into the special slots 33, 34 and 35, and not before
        // interruptStart 10, later than slot 9's 8.
        set = fighter.animContainer.animSets[11];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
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
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        set.timeModifier = 1.0f;
        // Slot 10 chains into slots 11 and 12 and the specials. Together with slot 9 this gives
        // the order 9 → 10 → 11 or 12 → special.
        set = fighter.animContainer.animSets[10];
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
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);
        // Slot 12 is the strongest standing attack, with 12 unblocked damage and the 29 result in
        // every unblocked case. Like slot 11 it chains only into the specials.
        set = fighter.animContainer.animSets[12];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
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
        set.timeModifier = 0.8f;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        set.timeModifier = 1.1f;
    }

    /// <summary>
    /// Same layout as InitJack_StandingAttacks for slots 13 to 16. Each set also gets standingState
    /// eCrouching, which the standing slots do not receive here.
    /// </summary>
    public void InitJack_CrouchingAttacks(Fighter fighter)
    {
        // Slot 13 chains into 14, 15 and 16 and the specials from interruptStart 8. Its hit and
        // damage values match standing slot 9.
        XyBoneAnimKeySet set = fighter.animContainer.animSets[13];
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
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);
        // Slot 15 mirrors standing slot 11: 8 unblocked damage, results 26/20/28/23, and only the
        // special slots as follow-ups.
        set = fighter.animContainer.animSets[15];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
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
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        // Slot 14 has five interrupt entries, matching nbrInterruptAnims 5. Its hit data mirrors
        // slot 10.
        set = fighter.animContainer.animSets[14];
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
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);
        // Slot 16 mirrors slot 12 with 12 unblocked damage and the 29 result, and uses ankle bones
        // for both attack parts.
        set = fighter.animContainer.animSets[16];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        set.hitData.ResultUnBlockedStanding = 29;
        set.hitData.ResultBlockedStanding = 20;
        set.hitData.ResultUnBlockedCrouching = 29;
        set.hitData.ResultBlockedCrouching = 23;
        set.hitData.ResultUnBlockedAir = 29;
        set.hitData.DamageBlocked = 0;
        set.hitData.DamageUnBlocked = 12;
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Ankle");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.standingState = XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);
        // Only slot 16 among the crouching attacks gets a timeModifier here.
        set.timeModifier = 1.1f;
    }
    /// <summary>
    /// Assigns each slot its animation type and per-slot behavior (interrupts, motion, stance,
    /// sounds, invincibility), then fills in attack data. The two attack-init calls write none of
    /// the animType fields set above, so they add to this setup rather than replace it.
    /// </summary>
    public void InitJack_ActionData(Fighter fighter)
    {
        // Applies a fighter-wide 0.8 animSpeed. Per-slot timeModifier values are set separately.
        fighter.animSpeed = 0.8f;
        // Idle
        fighter.animContainer.animSets[0].animType = XyAnimType.eIdle;
        // Idle, forward and step slots use -1 for nbrInterruptAnims. Air attacks use 0 and jumps a
        // positive count with an explicit list.
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[0].allowSetFacing = true;
        // Idle C
        fighter.animContainer.animSets[1].animType = XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;
        // Forward
        fighter.animContainer.animSets[2].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        // The forward slot moves 1.8 along z, over three times the 0.5 of the looping step slots 6
        // and 7.
        fighter.animContainer.animSets[2].motionVector = new Vector3(0, 0, 1.8f);
        // Jump Up
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        // Each jump can be interrupted by the air attacks 17 and 18 from time 10. This is the only
        // way into those slots set in this file.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[4].motionVector = new Vector3(0, 0, 0.8f);
        // Jump up and jump back drift ±0.8 along z until time 20. Slot 3 gets no motion vector, so
        // it has no horizontal drift set here.
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20;
        fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;
        // Jump Back
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20;
        fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;
        // Jump
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;
        // Step Forward
        fighter.animContainer.animSets[6].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[6].motionVector = new Vector3(0, 0, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[6].looping = true;
        // Step Backward
        fighter.animContainer.animSets[7].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector = new Vector3(0, 0, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;
        // High Quick
        fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh;
        // High Hard
        fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh;
        // High Quick
        fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh;
        // High Hard
        fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh;
        // Low Quick
        fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow;
        // Low Hard
        fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow;
        // Low Quick
        fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow;
        // Low Hard
        fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow;
        // Air Quick
        fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir;
        // Air attacks list no interrupts, so once started they cannot chain into another move.
        fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[17].posFollowBase = true;
        fighter.animContainer.animSets[17].usePosAnim = true;
        fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;
        // Air Quick
        fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir;
        fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[18].posFollowBase = true;
        fighter.animContainer.animSets[18].usePosAnim = true;
        fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;
        // Block
        fighter.animContainer.animSets[19].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[19].sound = "BlockLight";
        // Block
        fighter.animContainer.animSets[20].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";
        // eBlock Low
        fighter.animContainer.animSets[22].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";
        // eBlock Low
        fighter.animContainer.animSets[23].animType = XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";
        // Hit
        fighter.animContainer.animSets[25].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[25].sound = "HitLight";
        // Hit
        fighter.animContainer.animSets[26].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";
        // Hit Low
        fighter.animContainer.animSets[27].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";
        // Hit Low
        fighter.animContainer.animSets[28].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";
        // Hit Strong
        fighter.animContainer.animSets[29].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[29].sound = "HitKO";
        fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22;
        fighter.animContainer.animSets[29].invincibleStart = 60;
        fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;
        // Hit Strong
        fighter.animContainer.animSets[30].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22;
        fighter.animContainer.animSets[30].invincibleStart = 60;
        fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;
        // Get Up
        fighter.animContainer.animSets[31].animType = XyAnimType.eHit;
        fighter.animContainer.animSets[31].invincibleStart = 0;
        // Slots 33, 34 and 35 are the specials every ground attack can chain into.
        // UpdateJack_Special spawns projectiles only for 33 and 35.
        fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh;
        // Special 2
        fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh;
        // Special
        fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh;

        // Called after the animType assignments. These set only chain, hit, bone, sound, timing
        // and stance data for slots 9 to 16.
        InitJack_StandingAttacks(fighter);
        InitJack_CrouchingAttacks(fighter);

        // Air attack hit data is set here rather than in the two attack-init methods. Slot 17 does
        // 8 unblocked damage and slot 18 does 6, and both send an airborne target to slot 29.
        XyBoneAnimKeySet s = fighter.animContainer.animSets[17];
        s.hitData.ResultUnBlockedStanding = 26;
        s.hitData.ResultBlockedStanding = 20;
        s.hitData.ResultUnBlockedCrouching = 28;
        s.hitData.ResultBlockedCrouching = 28;
        s.hitData.ResultUnBlockedAir = 29;
        s.hitData.DamageBlocked = 0;
        s.hitData.DamageUnBlocked = 8;
        s.hitData.AttackStart = 4;
        s.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        s.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        s.sound = "KickPunch2";

        s = fighter.animContainer.animSets[18];
        s.hitData.ResultUnBlockedStanding = 26;
        s.hitData.ResultBlockedStanding = 20;
        s.hitData.ResultUnBlockedCrouching = 28;
        s.hitData.ResultBlockedCrouching = 28;
        s.hitData.ResultUnBlockedAir = 29;
        s.hitData.DamageBlocked = 0;
        s.hitData.DamageUnBlocked = 6;
        s.hitData.AttackStart = 4;
        s.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        s.hitData.AttackPart2 = fighter.GetBone("Right_Wrist");
        s.sound = "KickPunch2";
    }
    /// <summary>
    /// Loads each clip file into its slot number with LoadAnimSet and adjusts a few slots' playback
    /// and behavior right after loading them. Several slots share one file and differ only in the
    /// settings written afterward.
    /// </summary>
    public void InitCarla_Anims(Fighter fighter)
    {
        // Idle
        fighter.LoadAnimSet("Content/Skinned/Carla_2/IdleStanding.xas", 0, true);
        // Idle Crouch
        fighter.LoadAnimSet("Content/Skinned/Carla_2/IdleCrouching.xas", 1, true);
        // Run
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Run.xas", 2, true);
        // The run slot plays at 1.5 times speed. The step slots 6 and 7 below use 2.5.
        fighter.animContainer.animSets[2].timeModifier = 1.5f;
        // Jump
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Jump.xas", 3, true);
        // Slots 3, 4 and 5 all load Jump.xas and get the same 1.5 time modifier and eJump type.
        // Their differences in motion come from InitJack_ActionData.
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Jump.xas", 5, true);
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Jump.xas", 4, true);
        fighter.animContainer.animSets[3].timeModifier = 1.5f;
        fighter.animContainer.animSets[5].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].timeModifier = 1.5f;
        fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
        fighter.animContainer.animSets[3].animType = XyAnimType.eJump;
        // Forward
        fighter.LoadAnimSet("Content/Skinned/Carla_2/StepForward.xas", 6, true);
        // Backward
        fighter.LoadAnimSet("Content/Skinned/Carla_2/StepBackward.xas", 7, true);
        fighter.animContainer.animSets[6].timeModifier = 2.5f;
        fighter.animContainer.animSets[7].timeModifier = 2.5f;
        // Special
        fighter.LoadAnimSet("Content/Skinned/Carla_2/GroundRoll.xas", 8, true);
        fighter.animContainer.animSets[8].invincibleStart = 0;
        fighter.animContainer.animSets[8].checkColl = false;
        fighter.animContainer.animSets[8].motionVector = new Vector3(0, 0, 1);
        fighter.animContainer.animSets[8].timeModifier = 1.5f;
        fighter.animContainer.animSets[8].motionVectorTimeEnd = 100;
        fighter.animContainer.animSets[8].energyCost = 10;
        fighter.animContainer.animSets[8].endTimeDelay = 5;

        //Attack
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HighQuickAttack1.xas", 9, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HighQuickAttack2.xas", 10, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HighHardAttack1.xas", 11, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HighHardAttack2.xas", 12, true);

        //Attack
        fighter.LoadAnimSet("Content/Skinned/Carla_2/LowQuickAttack1.xas", 13, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/LowQuickAttack2.xas", 14, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/LowHardAttack1.xas", 15, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/LowHardAttack2.xas", 16, true);

        //Flying Attack
        fighter.LoadAnimSet("Content/Skinned/Carla_2/AirQuickAttack1.xas", 17, true);
        // Attack 2
        fighter.LoadAnimSet("Content/Skinned/Carla_2/AirQuickAttack2.xas", 18, true);

        // Block 
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockHigh.xas", 19, true);
        // Block 
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockHigh.xas", 20, true);
        // Slots 19 and 20 share BlockHigh.xas, and slots 22 and 23 share BlockLow.xas. The first
        // of each pair plays at 0.5 and the second at 0.25, so the second lasts twice as long.
        fighter.animContainer.animSets[19].timeModifier = 0.5f;
        fighter.animContainer.animSets[20].timeModifier = 0.25f;
        // Block Low
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockLow.xas", 22, true);
        // Block Low
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockLow.xas", 23, true);
        // The low block slots are marked crouching here, while the high block slots keep whatever
        // stance they load with.
        fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[22].timeModifier = 0.5f;
        fighter.animContainer.animSets[23].timeModifier = 0.25f;

        // Hit
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitHigh.xas", 25, true);
        // Hit
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitHigh.xas", 26, true);
        // Slots 25 to 28 all play at 0.85. The two HitLow slots, 27 and 28, are also marked
        // crouching.
        fighter.animContainer.animSets[25].timeModifier = 0.85f;
        fighter.animContainer.animSets[26].timeModifier = 0.85f;
        // Hit Low
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitLow.xas", 27, true);
        // Hit Low
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitLow.xas", 28, true);
        fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[27].timeModifier = 0.85f;
        fighter.animContainer.animSets[28].timeModifier = 0.85f;

        // Strong Hit
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitFlyBack.xas", 29, false);
        // Both strong-hit slots name 31 as nextAnimSet, so the fly-back and fly-up reactions lead
        // into the get-up clip, which plays at double speed.
        fighter.animContainer.animSets[29].nextAnimSet = 31;
        // Stron Hit
        fighter.LoadAnimSet("Content/Skinned/Carla_2/HitFlyUp.xas", 30, false);
        fighter.animContainer.animSets[30].nextAnimSet = 31;
        // Get Up
        fighter.LoadAnimSet("Content/Skinned/Carla_2/GetupFromFaceUp.xas", 31, false);
        fighter.animContainer.animSets[31].timeModifier = 2;

        fighter.LoadAnimSet("Content/Skinned/Carla_2/KO.xas", 32, true);
        // Slots 33 and 35 load the same Special1.xas clip, matching the two projectile branches in
        // UpdateJack_Special. Slot 34 gets Special2.xas.
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Special1.xas", 33, true);
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Special1.xas", 35, true);
        fighter.LoadAnimSet("Content/Skinned/Carla_2/Special2.xas", 34, true);
        fighter.LoadAnimSet("Content/Skinned/Carla_2/CarlaDance.xas", 36, true);
        // The dance clip in slot 36 is typed eMotion and given the Hit4 sound. InitJack_ActionData
        // does not configure this slot.
        fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
        fighter.animContainer.animSets[36].sound = "Hit4";
        // Block
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockHigh.xas", 21, true);
        // Block 
        fighter.LoadAnimSet("Content/Skinned/Carla_2/BlockLow.xas", 24, true);

        // The trail color is a Vector4 with the first and third components near 1, the second 0
        // and the last 1.
        fighter.AttackTrailColor = new Vector4(0.98f, 0.0f, 1.0f, 1.0f);
    }
}
