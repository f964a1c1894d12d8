/*
 * Configures the fighter's animation sets for combat and spawns the projectiles for three special
 * moves. InitDavis_Anims loads clips into numbered slots of fighter.animContainer.animSets and
 * sets their playback factors. InitDarius_ActionData then gives those slots their types, motion,
 * sounds and invincibility, and calls the standing and crouching initialisers, which fill in hit
 * data, attacking bones and interrupt lists. The slot numbers are the shared state: interrupt
 * lists, nextAnimSet links, hit results and the currentSet checks in UpdateDariusSpecial all name
 * the same indices, so moving a clip to another slot means updating every place that names it.
 * UpdateDariusSpecial watches the current set and its time, and emits one projectile while
 * nbrProjectileEmitted is zero.
 */
using Microsoft.Xna.Framework;
using XyObjectSpace;
using XyAnimSpace;
using ALLETIX;

public partial class FighterInit {
      /// <summary>
      /// Each call tests the fighter's current set and time. Once set 33, 34 or 35 reaches time 5
      /// with no projectile counted yet, it builds hit data, adds one projectile through projMan
      /// and increments nbrProjectileEmitted. Later calls during the same move then skip every
      /// branch until that counter is zero again.
      /// </summary>
      public void UpdateDariusSpecial(Fighter fighter, XyProjectileManager projMan) {
#region Special1
            // Shared by all three branches and written onto each projectile just after it is
            // added.
            float gravity = 0.2f;
            if (fighter.animContainer.currentSet == 33 && fighter.animContainer.time >= 5.0f &&
                fighter.nbrProjectileEmitted == 0) {
                  // The local direction (up 1, forward 0.5) is turned into world space by the
                  // fighter's matrix. With an identity matrix it stays (0, 1, 0.5), about 1.118
                  // long, and it is passed on here without normalising.
                  Vector3 dir = new Vector3(0, 1f, 0.5f);
                  dir = fighter.matrix.Rotate(dir);
                  // Single-hit data: MaxHits 1, with NbrHits and LastHitTime starting at zero. The
                  // result values 26, 20, 28 and 23 are the same indices that
                  // InitDarius_ActionData types as hit and block sets.
                  XyHitData hd = new XyHitData();
                  hd.MaxHits = 1;
                  hd.NbrHits = 0;
                  hd.LastHitTime = 0.0f;
                  hd.DamageBlocked = 1.0f;
                  hd.DamageUnBlocked = 5.0f;
                  hd.ResultUnBlockedStanding = 26;
                  hd.ResultBlockedStanding = 20;
                  hd.ResultUnBlockedCrouching = 28;
                  hd.ResultBlockedCrouching = 23;
                  hd.ResultUnBlockedAir = 26;
                  Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
                  // The spawn point is 8 units above the fighter plus twice the rotated direction.
                  // With an identity matrix that is position + (0, 10, 1).
                  projMan.AddProjectile(scale, 1.0f, 60f, dir, DariusProj,
                        fighter.posOrient.position + new Vector3(0,8,0) + dir * 2.0f, fighter, hd, Vector3.Zero);
                  // GetLastAdded is read right after AddProjectile, so gravity and bounce land on
                  // this projectile rather than on one added later.
                  projMan.GetLastAdded().gravity = gravity;
                  projMan.GetLastAdded().bounce = true;
                  // Counting the emission makes the guard above stop this branch from firing again
                  // on the next update.
                  fighter.nbrProjectileEmitted += 1;
            }
            else if (fighter.animContainer.currentSet == 34 && fighter.animContainer.time >= 5.0f &&
                      fighter.nbrProjectileEmitted == 0) {
                  // This direction has no upward component, so with an identity matrix dir is (0,
                  // 0, 0.5) and only the shared gravity bends its path.
                  Vector3 dir = new Vector3(0, 0f, 0.5f);
                  dir = fighter.matrix.Rotate(dir);
                  XyHitData hd = new XyHitData();
                  hd.MaxHits = 1;
                  hd.NbrHits = 0;
                  hd.LastHitTime = 0.0f;
                  hd.DamageBlocked = 1.0f;
                  hd.DamageUnBlocked = 5.0f;
                  hd.ResultUnBlockedStanding = 26;
                  hd.ResultBlockedStanding = 20;
                  hd.ResultUnBlockedCrouching = 28;
                  hd.ResultBlockedCrouching = 23;
                  hd.ResultUnBlockedAir = 26;
                  Vector3 scale = new Vector3(1.0f, 1.0f, 1.0f);
                  // Lower and closer spawn than set 33: position + (0, 4, 0) + dir, which is
                  // position + (0, 4, 0.5) with an identity matrix.
                  projMan.AddProjectile(scale, 1.0f, 60f, dir, DariusProj,
                        fighter.posOrient.position + new Vector3(0,4,0) + dir * 1.0f, fighter, hd, Vector3.Zero);
                  projMan.GetLastAdded().gravity = gravity;
                  projMan.GetLastAdded().bounce = true;
                  fighter.nbrProjectileEmitted += 1;
            }
            else if (fighter.animContainer.currentSet == 35 && fighter.animContainer.time >= 5.0f &&
                      fighter.nbrProjectileEmitted == 0) {
                  // Steeper than set 33: (0, 1, 0.2) before rotation, so there is less forward
                  // travel per unit of rise.
                  Vector3 dir = new Vector3(0, 1.0f, 0.2f);
                  dir = fighter.matrix.Rotate(dir);
                  XyHitData hd = new XyHitData();
                  // Up to six hits instead of one. HitDelay 0.2 is set only in this branch; the
                  // single-hit branches leave it at its default.
                  hd.MaxHits = 6;
                  hd.NbrHits = 0;
                  hd.LastHitTime = 0.0f;
                  hd.HitDelay = 0.2f;
                  hd.DamageBlocked = 1.0f;
                  // Unblocked damage is 6 per hit, so six unblocked hits would total 36, against 5
                  // for each single-hit projectile.
                  hd.DamageUnBlocked = 6.0f;
                  hd.ResultUnBlockedStanding = 26;
                  hd.ResultBlockedStanding = 20;
                  hd.ResultUnBlockedCrouching = 28;
                  hd.ResultBlockedCrouching = 23;
                  hd.ResultUnBlockedAir = 26;
                  // Three times the scale of the projectiles from sets 33 and 34.
                  Vector3 scale = new Vector3(3.0f, 3.0f, 3.0f);
                  projMan.AddProjectile(scale, 1.0f, 60f, dir, DariusProj,
                        fighter.posOrient.position + new Vector3(0,8,0) + dir * 2.0f, fighter, hd, Vector3.Zero);
                  projMan.GetLastAdded().gravity = gravity;
                  projMan.GetLastAdded().bounce = true;
                  fighter.nbrProjectileEmitted += 1;

                  // Slow time, super-move slow time and the sound start inside this guarded
                  // branch, so they too run once per emission and only for set 35.
                  Alletix.Instance.SetSlowTime(0.5f, 0.01f);
                  Alletix.Instance.SetSuperMoveSlowTime();
                  Alletix.Instance.Audio.PlaySound("Special1");
            }
#endregion
      }

      /// <summary>
      /// Fills interrupt lists, hit data, attacking bones, sounds and timing for the standing
      /// attack sets 9 to 12. InitDarius_ActionData calls it after giving those sets the
      /// eAttackHigh type.
      /// </summary>
      public void InitDarius_StandingAttacks(Fighter fighter) {
#region HighQuickPunch Left
            // Set 9 opens the chain: from time 8 it can give way to the other standing attacks
            // (10, 11, 12) or to the specials 33 to 35. nbrInterruptAnims 6 covers exactly the six
            // entries written below.
            XyBoneAnimKeySet aks = fighter.animContainer.animSets[9]; // high quick punch left
            aks.interrupts.nbrInterruptAnims = 6;
            aks.interrupts.interruptStart = 8f;
            aks.interrupts.interrupAnims[0] = 10;
            aks.interrupts.interrupAnims[1] = 11;
            aks.interrupts.interrupAnims[2] = 12;
            aks.interrupts.interrupAnims[3] = 33;
            aks.interrupts.interrupAnims[4] = 34;
            aks.interrupts.interrupAnims[5] = 35;
            // Set 9 uses lighter result indices (25, 19, 27, 22) than the right-hand attacks,
            // which use 26, 20, 28, 23 or 29.
            aks.hitData.ResultUnBlockedStanding = 25;
            aks.hitData.ResultBlockedStanding = 19;
            aks.hitData.ResultUnBlockedCrouching = 27;
            aks.hitData.ResultBlockedCrouching = 22;
            aks.hitData.ResultUnBlockedAir = 25;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 5f;
            aks.hitData.AttackStart = 2f;
            // The bone pair is looked up by name through GetBone, so a renamed bone in the model
            // means changing these strings.
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
            aks.sound = "KickPunch1";
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.2f);
#endregion
#region HighQuickPunch Right
            // Set 11 ends the chain: only the specials 33 to 35 can follow it, and only from time
            // 10 instead of 8.
            aks = fighter.animContainer.animSets[11]; // high quick punch right
            aks.interrupts.nbrInterruptAnims = 3;
            aks.interrupts.interruptStart = 10.0f;
            aks.interrupts.interrupAnims[0] = 33;
            aks.interrupts.interrupAnims[1] = 34;
            aks.interrupts.interrupAnims[2] = 35;
            aks.hitData.ResultUnBlockedStanding = 26;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 28;
            aks.hitData.ResultBlockedCrouching = 23;
            aks.hitData.ResultUnBlockedAir = 26;
            aks.hitData.DamageBlocked = 0f;
            // Heavier than set 9: 8 unblocked damage, with results 26/20/28/23 instead of
            // 25/19/27/22.
            aks.hitData.DamageUnBlocked = 8f;
            aks.hitData.AttackStart = 2f;
            aks.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            aks.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
            aks.sound = "KickPunch1";
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.3f);
            // Right-hand attacks get timeModifier 0.9. The left-hand sets 9 and 10 are given none,
            // either here or in InitDavis_Anims.
            aks.timeModifier = 0.9f;
#endregion
#region HighQuickKick (Left)
            // Set 10 sits in the middle of the chain: from time 10 it leads to 11, 12 or the
            // specials, but not back to 9.
            aks = fighter.animContainer.animSets[10]; // high quick kick
            aks.interrupts.nbrInterruptAnims = 5;
            aks.interrupts.interruptStart = 10f;
            aks.interrupts.interrupAnims[0] = 11;
            aks.interrupts.interrupAnims[1] = 12;
            aks.interrupts.interrupAnims[2] = 33;
            aks.interrupts.interrupAnims[3] = 34;
            aks.interrupts.interrupAnims[4] = 35;
            aks.hitData.ResultUnBlockedStanding = 25;
            aks.hitData.ResultBlockedStanding = 19;
            aks.hitData.ResultUnBlockedCrouching = 27;
            aks.hitData.ResultBlockedCrouching = 22;
            aks.hitData.ResultUnBlockedAir = 25;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 5.0f;
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
            aks.sound = "KickPunch1";
            // Kicks start their attack at time 4, two later than the punches.
            aks.hitData.AttackStart = 4f;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.2f);
#endregion
#region HighQuickKick (Right)
            // Set 12 mirrors set 11 but uses the right ankle and shin, with the attack starting at
            // time 4.
            aks = fighter.animContainer.animSets[12]; // high quick kick
            aks.interrupts.nbrInterruptAnims = 3;
            aks.interrupts.interruptStart = 10f;
            aks.interrupts.interrupAnims[0] = 33;
            aks.interrupts.interrupAnims[1] = 34;
            aks.interrupts.interrupAnims[2] = 35;
            // Every unblocked result is 29. InitDarius_ActionData types that index as eHit with a
            // backward motion vector, and InitDavis_Anims links it to set 31. Its 12 damage is the
            // highest of the standing attacks.
            aks.hitData.ResultUnBlockedStanding = 29;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 29;
            aks.hitData.ResultBlockedCrouching = 23;
            aks.hitData.ResultUnBlockedAir = 29;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 12.0f;
            aks.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            aks.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
            aks.sound = "KickPunch1";
            aks.hitData.AttackStart = 4f;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.3f);
            aks.timeModifier = 0.9f;
#endregion
      }

      /// <summary>
      /// Follows the same pattern as the standing attacks for sets 13 to 16, adding the eCrouching
      /// standingState to each set.
      /// </summary>
      public void InitDarius_CrouchingAttacks(Fighter fighter) {
#region LowQuickPunch Left
            // Set 13 starts the crouching chain: from time 8 it allows sets 14, 15 and 16 and the
            // specials 33 to 35.
            XyBoneAnimKeySet aks = fighter.animContainer.animSets[13]; // low quick punch left
            aks.interrupts.nbrInterruptAnims = 6;
            aks.interrupts.interruptStart = 8f;
            aks.interrupts.interrupAnims[0] = 14;
            aks.interrupts.interrupAnims[1] = 15;
            aks.interrupts.interrupAnims[2] = 16;
            aks.interrupts.interrupAnims[3] = 33;
            aks.interrupts.interrupAnims[4] = 34;
            aks.interrupts.interrupAnims[5] = 35;
            aks.hitData.ResultUnBlockedStanding = 25;
            aks.hitData.ResultBlockedStanding = 19;
            aks.hitData.ResultUnBlockedCrouching = 27;
            aks.hitData.ResultBlockedCrouching = 22;
            aks.hitData.ResultUnBlockedAir = 25;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 5f;
            aks.hitData.AttackStart = 2f;
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
            aks.sound = "KickPunch1";
            // Apart from this stance, the timing and bones match standing set 9.
            aks.standingState = XyAnimStandingState.eCrouching;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.2f);
#endregion
#region LowQuickPunch Right
            // Like its standing counterpart set 11, set 15 allows only the specials, from time 10.
            aks = fighter.animContainer.animSets[15]; // low quick punch right
            aks.interrupts.nbrInterruptAnims = 3;
            aks.interrupts.interruptStart = 10f;
            aks.interrupts.interrupAnims[0] = 33;
            aks.interrupts.interrupAnims[1] = 34;
            aks.interrupts.interrupAnims[2] = 35;
            aks.hitData.ResultUnBlockedStanding = 26;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 28;
            aks.hitData.ResultBlockedCrouching = 23;
            aks.hitData.ResultUnBlockedAir = 26;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 8f;
            aks.hitData.AttackStart = 2f;
            aks.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
            aks.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
            aks.sound = "KickPunch1";
            aks.standingState = XyAnimStandingState.eCrouching;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.3f);
            aks.timeModifier = 0.9f;
#endregion
#region LowQuickKick (Left)
            aks = fighter.animContainer.animSets[14]; // low quick kick
            aks.interrupts.nbrInterruptAnims = 5;
            aks.interrupts.interruptStart = 10f;
            aks.interrupts.interrupAnims[0] = 11;
            aks.interrupts.interrupAnims[1] = 12;
            aks.interrupts.interrupAnims[2] = 33;
            aks.interrupts.interrupAnims[3] = 34;
            aks.interrupts.interrupAnims[4] = 35;
            aks.hitData.ResultUnBlockedStanding = 25;
            aks.hitData.ResultBlockedStanding = 19;
            aks.hitData.ResultUnBlockedCrouching = 27;
            aks.hitData.ResultBlockedCrouching = 22;
            aks.hitData.ResultUnBlockedAir = 25;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 5.0f;
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
            aks.sound = "KickPunch1";
            // Kick timing matches the standing kick: attack at time 4 and end delay 4.
            aks.hitData.AttackStart = 4f;
            aks.standingState = XyAnimStandingState.eCrouching;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.2f);
#endregion
#region LowQuickKick (Right)
            aks = fighter.animContainer.animSets[16]; // low quick kick
            aks.interrupts.nbrInterruptAnims = 3;
            aks.interrupts.interruptStart = 10f;
            aks.interrupts.interrupAnims[0] = 33;
            aks.interrupts.interrupAnims[1] = 34;
            aks.interrupts.interrupAnims[2] = 35;
            // As in standing set 12, every unblocked result is 29 and the damage is 12.
            aks.hitData.ResultUnBlockedStanding = 29;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 29;
            aks.hitData.ResultBlockedCrouching = 23;
            aks.hitData.ResultUnBlockedAir = 29;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 12.0f;
            aks.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
            aks.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
            aks.sound = "KickPunch1";
            aks.hitData.AttackStart = 4f;
            aks.standingState = XyAnimStandingState.eCrouching;
            aks.endTimeDelay = 4;
            aks.hitData.HitVector = new Vector3(0, 0.0f, -0.3f);
            aks.timeModifier = 0.9f;
#endregion
      }
      /// <summary>
      /// Sets the type, interrupt rules, motion, sounds and invincibility for each slot. It then
      /// calls the two attack initialisers and fills in hit data for the air sets 17 and 18. It
      /// indexes slots 0 to 36 and looks up bones, so it relies on InitDavis_Anims having already
      /// loaded those sets.
      /// </summary>
      public void InitDarius_ActionData(Fighter fighter) {
            // A fighter-wide speed value, separate from each set's own timeModifier.
            fighter.animSpeed = 0.8f;

            fighter.animContainer.animSets[0].animType = XyAnimType.eIdle; // idle
            // The idle, crouching idle, run and step sets use -1 here. The air sets 17 and 18 use
            // 0, and the attack sets use a positive count that matches their list.
            fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[0].allowSetFacing = true;

            fighter.animContainer.animSets[1].animType = XyAnimType.eIdle; // idle crouching
            fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[1].allowSetFacing = true;
            fighter.animContainer.animSets[1].standingState = XyAnimStandingState.eCrouching;

            fighter.animContainer.animSets[2].animType = XyAnimType.eMotion; // run
            fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
            // Run moves forward 1.8 along local z, against 0.5 for stepping and 0.8 for jumping
            // forward.
            fighter.animContainer.animSets[2].motionVector = new Vector3(0, 0, 1.8f);

            // Jumps can be cut into the air sets 17 and 18 from time 10, and their forward or
            // backward motion runs until time 20.
            fighter.animContainer.animSets[4].animType = XyAnimType.eJump; // jump forward
            fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
            fighter.animContainer.animSets[4].motionVector = new Vector3(0f, 0, 0.8f);
            fighter.animContainer.animSets[4].motionVectorTimeEnd = 20.0f;
            fighter.animContainer.animSets[4].standingState = XyAnimStandingState.eAir;

            fighter.animContainer.animSets[5].animType = XyAnimType.eJump; // jump backward
            fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
            // The backward jump differs from the forward one only in the sign of z.
            // InitDavis_Anims loads the same JumpUp clip into sets 3, 4 and 5, so this vector is
            // what tells them apart.
            fighter.animContainer.animSets[5].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[5].motionVectorTimeEnd = 20.0f;
            fighter.animContainer.animSets[5].standingState = XyAnimStandingState.eAir;

            // Jump up gets no motion vector here, only the interrupts and air stance shared with
            // the other jumps.
            fighter.animContainer.animSets[3].animType = XyAnimType.eJump; // jump up
            fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
            fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
            fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
            fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
            fighter.animContainer.animSets[3].standingState = XyAnimStandingState.eAir;

            fighter.animContainer.animSets[6].animType = XyAnimType.eMotion; // Step forward
            fighter.animContainer.animSets[6].motionVector = new Vector3(0, 0, 0.5f);
            fighter.animContainer.animSets[6].allowSetFacing = true;
            fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
            // The step sets loop and allow a change of facing, like the idle sets.
            fighter.animContainer.animSets[6].looping = true;

            fighter.animContainer.animSets[7].animType = XyAnimType.eMotion; // Step backward
            fighter.animContainer.animSets[7].motionVector = new Vector3(0, 0, -0.5f);
            fighter.animContainer.animSets[7].allowSetFacing = true;
            fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
            fighter.animContainer.animSets[7].looping = true;

            // Only the types are set here; hit data for sets 9 to 16 comes from the two attack
            // initialisers called below.
            fighter.animContainer.animSets[9].animType = XyAnimType.eAttackHigh; // high quick punch left
            fighter.animContainer.animSets[11].animType = XyAnimType.eAttackHigh; // high quick punch right
            fighter.animContainer.animSets[10].animType = XyAnimType.eAttackHigh; // high quick kick left
            fighter.animContainer.animSets[12].animType = XyAnimType.eAttackHigh; // high quick kick right

            fighter.animContainer.animSets[13].animType = XyAnimType.eAttackLow; // low quick punch left
            fighter.animContainer.animSets[15].animType = XyAnimType.eAttackLow; // low quick punch right
            fighter.animContainer.animSets[14].animType = XyAnimType.eAttackLow; // low quick kick left
            fighter.animContainer.animSets[16].animType = XyAnimType.eAttackLow; // low quick kick right

            // The air sets take no interrupts and follow the base position with position
            // animation. Their hit data is set at the end of this method.
            fighter.animContainer.animSets[17].animType = XyAnimType.eAttackAir; // air grab
            fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
            fighter.animContainer.animSets[17].posFollowBase = true;
            fighter.animContainer.animSets[17].usePosAnim = true;
            fighter.animContainer.animSets[17].standingState = XyAnimStandingState.eAir;

            fighter.animContainer.animSets[18].animType = XyAnimType.eAttackAir; // air throw
            fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
            fighter.animContainer.animSets[18].posFollowBase = true;
            fighter.animContainer.animSets[18].usePosAnim = true;
            fighter.animContainer.animSets[18].standingState = XyAnimStandingState.eAir;

            // Block sets 19, 20, 22 and 23 share one sound. Sets 21 and 24 are loaded in
            // InitDavis_Anims but get no type here.
            fighter.animContainer.animSets[19].animType = XyAnimType.eBlock; // block high
            fighter.animContainer.animSets[19].sound = "BlockLight";
            fighter.animContainer.animSets[20].animType = XyAnimType.eBlock; // block high continue
            fighter.animContainer.animSets[20].sound = "BlockLight";
            fighter.animContainer.animSets[22].animType = XyAnimType.eBlock; // block low
            fighter.animContainer.animSets[22].sound = "BlockLight";
            fighter.animContainer.animSets[23].animType = XyAnimType.eBlock; // block low continue
            fighter.animContainer.animSets[23].sound = "BlockLight";

            // Sets 25 and 27 get the light sound and 26 and 28 the hard one. The attack hit data
            // above points the quick left-hand attacks at 25/27 and the right-hand punches at
            // 26/28.
            fighter.animContainer.animSets[25].animType = XyAnimType.eHit; // hit high
            fighter.animContainer.animSets[25].sound = "HitLight";
            fighter.animContainer.animSets[26].animType = XyAnimType.eHit; // hit high 2
            fighter.animContainer.animSets[26].sound = "HitHard";
            fighter.animContainer.animSets[27].animType = XyAnimType.eHit; // hit low
            fighter.animContainer.animSets[27].sound = "HitLight";
            fighter.animContainer.animSets[28].animType = XyAnimType.eHit; // hit low2
            fighter.animContainer.animSets[28].sound = "HitHard";

            // The KO sets push back 0.8 along local z until time 22 and set invincibleStart to 60.
            // InitDavis_Anims chains both into set 31, which is invincible from time 0.
            fighter.animContainer.animSets[29].animType = XyAnimType.eHit; // KO from back
            fighter.animContainer.animSets[29].sound = "HitKO";
            fighter.animContainer.animSets[29].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[29].motionVectorTimeEnd = 22.0f;
            fighter.animContainer.animSets[29].invincibleStart = 60.0f;
            fighter.animContainer.animSets[29].standingState = XyAnimStandingState.eStanding;
            fighter.animContainer.animSets[30].animType = XyAnimType.eHit; // KO from front
            fighter.animContainer.animSets[30].sound = "HitKO";
            fighter.animContainer.animSets[30].motionVector = new Vector3(0, 0, -0.8f);
            fighter.animContainer.animSets[30].motionVectorTimeEnd = 22.0f;
            fighter.animContainer.animSets[30].invincibleStart = 60.0f;
            fighter.animContainer.animSets[30].standingState = XyAnimStandingState.eStanding;
            fighter.animContainer.animSets[31].animType = XyAnimType.eHit; // From ground to stand
            fighter.animContainer.animSets[31].invincibleStart = 0f;

            // Special sets 33 to 35 are typed as high attacks. Their projectiles come from
            // UpdateDariusSpecial, not from hit data here.
            fighter.animContainer.animSets[33].animType = XyAnimType.eAttackHigh; // Special1
            fighter.animContainer.animSets[34].animType = XyAnimType.eAttackHigh; // Special2
            fighter.animContainer.animSets[35].animType = XyAnimType.eAttackHigh; // Special3

            // Called after the types above are set; the two initialisers write hit and interrupt
            // data into sets 9 to 16.
            InitDarius_StandingAttacks(fighter);
            InitDarius_CrouchingAttacks(fighter);
#region Special Attacks
            // Air grab: both crouching results are 28, whether blocked or not. The unblocked air
            // result is 29, with 8 damage from the left wrist and elbow at time 4.
            XyBoneAnimKeySet aks = fighter.animContainer.animSets[17];
            aks.hitData.ResultUnBlockedStanding = 26;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 28;
            aks.hitData.ResultBlockedCrouching = 28;
            aks.hitData.ResultUnBlockedAir = 29;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 8f;
            aks.hitData.AttackStart = 4f;
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
            aks.sound = "KickPunch2";

            // The air throw mirrors set 17 but uses the left ankle and shin, with 6 damage.
            aks = fighter.animContainer.animSets[18];
            aks.hitData.ResultUnBlockedStanding = 26;
            aks.hitData.ResultBlockedStanding = 20;
            aks.hitData.ResultUnBlockedCrouching = 28;
            aks.hitData.ResultBlockedCrouching = 28;
            aks.hitData.ResultUnBlockedAir = 29;
            aks.hitData.DamageBlocked = 0f;
            aks.hitData.DamageUnBlocked = 6f;
            aks.hitData.AttackStart = 4f;
            aks.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
            aks.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
            aks.sound = "KickPunch2";
#endregion
      }

      /// <summary>
      /// Loads each clip from Content/Skinned/Davis_2 into a numbered slot, then sets the playback
      /// factor, stance and a few fixed properties for each slot. Several clips are loaded into
      /// more than one slot so that each slot can be given different settings.
      /// </summary>
      public void InitDavis_Anims(Fighter fighter) {
            //Davis_2
            fighter.LoadAnimSet("Content/Skinned/Davis_2/IdleStanding.xas", 0, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/IdleCrouching.xas", 1, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/Run.xas", 2, true);
            // Run uses timeModifier 1.5. The jumps and evade use the same value, the steps 2.5,
            // the blocks 0.5 or 0.25, and the hits 0.85.
            fighter.animContainer.animSets[2].timeModifier = 1.5f;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/JumpUp.xas", 3, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/JumpUp.xas", 5, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/JumpUp.xas", 4, true);
            fighter.animContainer.animSets[3].timeModifier = 1.5f;
            fighter.animContainer.animSets[5].timeModifier = 1.5f;
            fighter.animContainer.animSets[4].timeModifier = 1.5f;
            fighter.animContainer.animSets[4].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[5].animType = XyAnimType.eJump;
            fighter.animContainer.animSets[3].animType = XyAnimType.eJump;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/StepForward.xas", 6, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/StepBackward.xas", 7, true);
            fighter.animContainer.animSets[6].timeModifier = 2.5f;
            fighter.animContainer.animSets[7].timeModifier = 2.5f;

            // Evade set 8: invincible from time 0, collision checks off, forward motion of 1 until
            // time 100, and an energy cost of 10.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/ShadowEvade.xas", 8, true);
            fighter.animContainer.animSets[8].invincibleStart = 0.0f;
            fighter.animContainer.animSets[8].checkColl = false;
            fighter.animContainer.animSets[8].motionVector = new Vector3(0, 0, 1f);
            fighter.animContainer.animSets[8].timeModifier = 1.5f;
            fighter.animContainer.animSets[8].motionVectorTimeEnd = 100f;
            fighter.animContainer.animSets[8].energyCost = 10f;
            fighter.animContainer.animSets[8].endTimeDelay = 5f;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighQuickAttack1.xas", 9, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighQuickAttack2.xas", 10, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighHardAttack1.xas", 11, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighHardAttack2.xas", 12, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/LowQuickAttack1.xas", 13, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/LowQuickAttack2.xas", 14, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/LowHardAttack1.xas", 15, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/LowHardAttack2.xas", 16, true);
            // Sets 17 and 18 reuse the high quick attack clips for the air sets that
            // InitDarius_ActionData types as eAttackAir.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighQuickAttack1.xas", 17, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HighQuickAttack2.xas", 18, true);

            // Set 19 plays the block at 0.5, and set 20, its continue set, plays it at 0.25.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockHigh.xas", 19, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockHigh.xas", 20, true);
            fighter.animContainer.animSets[19].timeModifier = 0.5f;
            fighter.animContainer.animSets[20].timeModifier = 0.25f;

            // The low blocks repeat the high block pattern and are marked eCrouching here.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockLow.xas", 22, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockLow.xas", 23, true);
            fighter.animContainer.animSets[22].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[23].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[22].timeModifier = 0.5f;
            fighter.animContainer.animSets[23].timeModifier = 0.25f;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitHigh.xas", 25, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitHigh.xas", 26, true);
            fighter.animContainer.animSets[25].timeModifier = 0.85f;
            fighter.animContainer.animSets[26].timeModifier = 0.85f;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitLow.xas", 27, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitLow.xas", 28, true);
            fighter.animContainer.animSets[27].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[28].standingState = XyAnimStandingState.eCrouching;
            fighter.animContainer.animSets[27].timeModifier = 0.85f;
            fighter.animContainer.animSets[28].timeModifier = 0.85f;

            // The third argument is false only for sets 29, 30 and 31. Both fly sets hand over to
            // set 31 through nextAnimSet.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitFlyBack.xas", 29, false);
            fighter.animContainer.animSets[29].nextAnimSet = 31;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/HitFlyUp.xas", 30, false);
            fighter.animContainer.animSets[30].nextAnimSet = 31;

            // The getup plays at 2.0, the largest factor after the steps.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/GetupFromFaceUp.xas", 31, false);
            fighter.animContainer.animSets[31].timeModifier = 2.0f;

            fighter.LoadAnimSet("Content/Skinned/Davis_2/KO.xas", 32, true);

            // The Special1 clip fills both 33 and 35. UpdateDariusSpecial tells them apart by set
            // number and gives 35 the larger multi-hit projectile.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/Special1.xas", 33, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/Special2.xas", 34, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/Special1.xas", 35, true);
            // Set 36 gets its eMotion type and Hit5 sound here, not in InitDarius_ActionData.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/Dance1.xas", 36, true);
            fighter.animContainer.animSets[36].animType = XyAnimType.eMotion;
            fighter.animContainer.animSets[36].sound = "Hit5";

            // Sets 21 and 24 are loaded last with the block clips and get no further settings in
            // this file.
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockHigh.xas", 21, true);
            fighter.LoadAnimSet("Content/Skinned/Davis_2/BlockLow.xas", 24, true);
            // The trail offset is switched on with UseAttackTrailOffset. The colour is full red at
            // full alpha, and the first trail's lifetime is 3.
            fighter.UseAttackTrailOffset = true;
            fighter.AttackTrailOffset = new Vector3(-1.576f, 2.589f, 6.152f);
            fighter.AttackTrailColor = new Vector4(1, 0, 0, 1f); // Red
            fighter.AttackTrail1._LifeTime = 3.0f;
      }
}
