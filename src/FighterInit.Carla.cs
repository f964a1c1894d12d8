/*
 * Configures one fighter's attack animations, AI action weights and special-move projectiles by
 * writing into its animation sets, its AI tendency tables and a projectile manager. The init
 * methods set hit results, damage, attacking bones, sounds, timing and interrupt lists for normal
 * sets 9 to 16 and special sets 33 to 35, and every normal lists 33, 34 and 35 among its
 * interrupts. InitCarla_Specials also loads the CarlaProj model, which UpdateCarla_Special passes
 * to each projectile it adds, so the load has to happen before the update runs. The update fires a
 * fan of four projectiles once set 33 or 35 reaches time 5, and uses nbrProjectileEmitted to fire
 * only while that counter is zero.
 */
using Microsoft.Xna.Framework;
using ALLETIX;

public partial class FighterInit
{

    /// <summary>
    /// Configures special sets 33, 34 and 35 and loads the projectile model. Sets 33 and 35 set
    /// both attack parts to -1, and their projectiles get separate hit data in UpdateCarla_Special.
    /// Set 34 takes wrist and elbow bones from GetBone. The energy costs are 10, 10 and 30.
    /// </summary>
    public void InitCarla_Specials(Fighter fighter)
    {

        // UpdateCarla_Special passes CarlaProj to AddProjectile, so this load has to happen before
        // the first volley is fired.
        CarlaProj.Load("Content/Skinned/CarlaDiamond/Diamond.xso");

        XyAnimSpace.XyBoneAnimKeySet set;

   		set = fighter.animContainer.animSets[33];
		// With zero interrupt anims, this special lists nothing it can be cut into.
		set.interrupts.nbrInterruptAnims = 0;
		// Set 34 uses the same 0.65, while the normal attacks below use 1.0 or 1.1.
		set.timeModifier = 0.65f;
		set.energyCost = 10;

		// Unblocked standing and crouching hits both give eHeadKnockDown. Only the air result
		// differs, using eHead3Fl.
		set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

		set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

		set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead3Fl;

		// The animation's own hit data deals 2 blocked and 20 unblocked. The projectiles built in
		// the update carry their own values of 1 and 5.
		set.hitData.DamageBlocked = 2;
		set.hitData.DamageUnBlocked = 20;
		set.hitData.AttackScale = false;

		// Both parts are -1 rather than a GetBone result, so this set names no bone as its
		// attacking part.
		set.hitData.AttackPart1 = -1;
		set.hitData.AttackPart2 = -1;
        set.sound = "Special1";
        // The 5.0 here is the same number as the time threshold at which UpdateCarla_Special fires
        // this set's projectiles.
        set.endTimeDelay = 5.0f;



		set = fighter.animContainer.animSets[34];
		// MaxHits 2 with DamageUnBlocked 4 gives 8 if both hits land unblocked, and 2 if both are
		// blocked.
		set.hitData.MaxHits = 2;
		set.hitData.HitDelay = 0.05f;
		set.hitData.DamageBlocked = 1;
		set.hitData.DamageUnBlocked = 4;
		set.energyCost = 10;
		set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

		set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

		set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;

		// The attack starts at 4 and uses the right wrist and elbow, the same bones as set 11.
		set.hitData.AttackStart = 4;
		set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
		set.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        set.sound = "Special1";

	    set.timeModifier = 0.65f;
	    // The (0,0,1) motion lasts until time 8, which falls inside the invincibility window of 0
	    // to 12 set just below.
	    set.motionVector = new Vector3(0, 0, 1);

	    set.invincibleStart = 0;
	    set.invincibleEnd = 12;
	    set.motionVectorTimeEnd = 8f;


        
        
        // Contact in this set does not request slow time, whereas set 35 asks for it at its start.
        set.slowTimeOnHit = false;

        set.endTimeDelay = 5.0f;

        

        
        set = fighter.animContainer.animSets[35];
		// At 30 energy this is the costliest special, three times the cost of sets 33 and 34.
		set.energyCost = 30;
		set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

		set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
		set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

		set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;

		// Three hits of 6 give 18 unblocked and 1.5 blocked. A HitDelay of 0.95 spaces them far
		// wider than the 0.05 of set 34.
		set.hitData.DamageBlocked = 0.5f;
		set.hitData.DamageUnBlocked = 6;
		set.hitData.MaxHits = 3;
		set.hitData.HitDelay = 0.95f;
		// AttackScale is true here and false in set 33.
		set.hitData.AttackScale = true;

		set.hitData.AttackPart1 = -1;
		set.hitData.AttackPart2 = -1;

        set.sound = "Hit2";

        // The pair 0.01 for 0.5 matches the arguments the update passes to SetSlowTime(0.5f,
        // 0.01f) when this set's projectiles fire.
        set.setSlowTimeAtStart = true;
		set.slowTime = 0.01f;
		set.slowTimeLength = 0.5f;
        set.endTimeDelay = 5.0f;

    }

    /// <summary>
    /// Fills the far, mid and close bands of the AI tendency tables with per-action weights. For
    /// each band, rangeVal is reset to 0 and passed by ref through SetDicisionRange for each listed
    /// action in order. Whatever rangeVal holds after the band's last call is stored as that band's
    /// OverallRange.
    /// </summary>
    public void InitCarla_AITendencies(Fighter fighter)
    {

        int rangeVal = 0;

        fighter.AIControl.AirCounter = 33;


        // The far band weights 2, 3 and 10 add up to 15, and action 2 carries the largest weight.
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(3, ref rangeVal);
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref rangeVal);

        // OverallRange takes rangeVal as it stands after the last call, so any new action for this
        // band must be added above this line.
        fighter.AIControl.Tendency.FarTendencies.OverallRange = rangeVal;





        // This reset keeps the mid band from starting at the far band's final value.
        rangeVal = 0;

        // The mid weights add up to 26 (2+4+2+2+6+10). Actions 33 and 34 share their numbers with
        // the special sets configured in InitCarla_Specials, and 35 is absent from this band.
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.MidTendencies.Actions[34].SetDicisionRange(4, ref rangeVal);
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref rangeVal);
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref rangeVal);

        fighter.AIControl.Tendency.MidTendencies.OverallRange = rangeVal;





        // The close band is reset for the same reason.
        rangeVal = 0;

        // The close band weights add up to 75 across eighteen actions. This is the only band that
        // weights action 35.
        fighter.AIControl.Tendency.CloseTendencies.Actions[33].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(4, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[35].SetDicisionRange(2, ref rangeVal);


        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(2, ref rangeVal);
        // Actions 9 and 13 carry the band's top weight of 10, and actions 10 to 16 otherwise take
        // 5 each.
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref rangeVal);
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref rangeVal);

        fighter.AIControl.Tendency.CloseTendencies.OverallRange = rangeVal;


    }

    /// <summary>
    /// Fires the projectile parts of specials 33 and 35. Each branch waits until the current set's
    /// time reaches 5.0, then adds four CarlaProj projectiles in a fan from a point ahead of the
    /// fighter, raises nbrProjectileEmitted and plays "Special1". Only one branch can match per
    /// call, because currentSet holds a single value.
    /// </summary>
    public void UpdateCarla_Special(Fighter fighter, XyObjectSpace.XyProjectileManager projMan)
    {
        // The time test stays true on later calls, so the counter check below is what stops a
        // second volley. For example, a call at time 5.0 fires and raises the count to 1, and a
        // call at 5.1 sees 1 and adds nothing.
        if (fighter.animContainer.currentSet == 33 && fighter.animContainer.time >= 5.0f)
        {
            // Both branches test the same counter, so one increment closes the gate for both
            // specials until the counter is zero again.
            if (fighter.nbrProjectileEmitted == 0)
            {

                // orient is a forward step of length 0.5 rotated into the fighter's facing. Scaled
                // by 4 it puts the spawn point 2 units ahead, and the (0,4,0) offset puts it 4 up.
                // For example, a fighter at the origin whose matrix leaves the vector unchanged
                // spawns at (0,4,2).
                Vector3 orient = new Vector3(0, 0, 0.5f);
                orient = fighter.matrix.Rotate(orient);

                // This projectile hit data is separate from set 33's hitData: a single hit of 5
                // unblocked and 1 blocked.
                XyAnimSpace.XyHitData hData = new XyAnimSpace.XyHitData();
                hData.MaxHits = 1;
                hData.NbrHits = 0;
                hData.LastHitTime = 0;
                hData.HitDelay = 0.001f;
                // This HitVector has positive z, while the normal attacks use -0.2 or -0.3.
                hData.HitVector = new Vector3(0, 0, 0.2f);
                hData.DamageBlocked = 1;
                hData.DamageUnBlocked = 5;
                hData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
                hData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

                hData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
                hData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

                hData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead3Fl;


                Vector3 projRadius = new Vector3(0.7f);

                // The four directions differ only in y and z, running from steep upward (A: y 0.4,
                // z 0.2) through level (C: z 0.5) to downward (D: y -0.2).
                Vector3 motionVectA = new Vector3(0, 0.4f, 0.2f);
                Vector3 motionVectB = new Vector3(0, 0.2f, 0.4f);
                Vector3 motionVectC = new Vector3(0, 0, 0.5f);
                Vector3 motionVectD = new Vector3(0, -0.2f, 0.4f);

                // These use the same rotation as orient, so the fan turns with the fighter's
                // facing.
                motionVectA = fighter.matrix.Rotate(motionVectA);
                motionVectB = fighter.matrix.Rotate(motionVectB);
                motionVectC = fighter.matrix.Rotate(motionVectC);
                motionVectD = fighter.matrix.Rotate(motionVectD);

                // lit is written on the CarlaProj model before the four projectiles are added, and
                // the set 35 branch does not write it.
                CarlaProj.lit = false;

                // All four calls share the radius, the arguments 0.5f and 20, the spawn point and
                // the hit data. Only the motion vector differs between them.
                projMan.AddProjectile(projRadius, 0.5f, 20, motionVectA, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                // GetLastAdded has to be read straight after its AddProjectile so the
                // rotationDelta lands on the projectile just created. Moving these pairs apart
                // would spin the wrong projectile.
                projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                projMan.AddProjectile(projRadius, 0.5f, 20, motionVectB, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                projMan.AddProjectile(projRadius, 0.5f, 20, motionVectC, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                projMan.AddProjectile(projRadius, 0.5f, 20, motionVectD, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                // The count rises once per volley, not once per projectile, so four projectiles
                // leave it at 1.
                fighter.nbrProjectileEmitted++;

                Alletix.Instance.Audio.PlaySound("Special1");

            }
         }

            // This branch uses the same spawn pattern as set 33, with different hit data and a
            // slow time once the volley fires.
            if (fighter.animContainer.currentSet == 35 && fighter.animContainer.time >= 5.0f)
                {
                    if (fighter.nbrProjectileEmitted == 0)
                    {

                        Vector3 orient = new Vector3(0, 0, 0.5f);
                        orient = fighter.matrix.Rotate(orient);

                        XyAnimSpace.XyHitData hData = new XyAnimSpace.XyHitData();
                        // Each projectile can land up to 3 hits of 3 unblocked damage, 9 in total,
                        // with 0.03 between hits. Set 33's projectiles land a single 5-damage hit.
                        hData.MaxHits = 3;
                        hData.NbrHits = 0;
                        hData.LastHitTime = 0;
                        hData.HitDelay = 0.03f;
                        hData.HitVector = new Vector3(0, 0, 0.2f);
                        hData.DamageBlocked = 1;
                        hData.DamageUnBlocked = 3;
                        hData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
                        hData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

                        hData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
                        hData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

                        hData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead3Fl;

                        Vector3 projRadius = new Vector3(0.7f);

                        Vector3 motionVectA = new Vector3(0, 0.4f, 0.2f);
                        Vector3 motionVectB = new Vector3(0, 0.2f, 0.4f);
                        Vector3 motionVectC = new Vector3(0, 0, 0.5f);
                        Vector3 motionVectD = new Vector3(0, -0.2f, 0.4f);

                        motionVectA = fighter.matrix.Rotate(motionVectA);
                        motionVectB = fighter.matrix.Rotate(motionVectB);
                        motionVectC = fighter.matrix.Rotate(motionVectC);
                        motionVectD = fighter.matrix.Rotate(motionVectD);

                        projMan.AddProjectile(projRadius, 0.5f, 20, motionVectA, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                        projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                        projMan.AddProjectile(projRadius, 0.5f, 20, motionVectB, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                        projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                        projMan.AddProjectile(projRadius, 0.5f, 20, motionVectC, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                        projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                        projMan.AddProjectile(projRadius, 0.5f, 20, motionVectD, CarlaProj, fighter.posOrient.position + new Vector3(0, 4, 0) + orient * 4, fighter, hData, Vector3.Zero);
                        projMan.GetLastAdded().rotationDelta = new Vector3(0, 0, 0.5f);

                        fighter.nbrProjectileEmitted++;

                        // SetSlowTime receives 0.5 and 0.01, the same values set 35 stores in
                        // slowTimeLength and slowTime, and SetSuperMoveSlowTime follows it.
                        Alletix.Instance.SetSlowTime(0.5f, 0.01f);
                        Alletix.Instance.SetSuperMoveSlowTime();
                        Alletix.Instance.Audio.PlaySound("Special1");

                    }
                }

    }

	/// <summary>
	/// Configures the standing normals in sets 9 to 12. Each gets hit results, damage, GetBone
	/// attack parts, a sound, start and end timing, a hit vector and an interrupt list that ends
	/// with the special sets 33, 34 and 35.
	/// </summary>
	public void InitCarla_StandingAttacks(Fighter fighter)
    {

        XyAnimSpace.XyBoneAnimKeySet set;

        // standing fwd punch
        set = fighter.animContainer.animSets[9];
        // A count of 6 matches slots 0 to 5 filled below, so editing the list means editing this
        // count too. Interrupts open from time 8.
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8;
        set.interrupts.interrupAnims[0] = (ushort)XyAnimSpace.XyAnimations.Name.eItoHighStd;
        set.interrupts.interrupAnims[1] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightPunch;
        set.interrupts.interrupAnims[2] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightKick;
        // The numbers 33, 34 and 35 are the special set indices configured in InitCarla_Specials,
        // written as raw numbers rather than enum names.
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;

        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;

        // Blocked damage is 0 for each standing normal, and unblocked damage is 5, 8, 5 and 12 for
        // sets 9, 11, 10 and 12.
        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5;
        set.hitData.AttackStart = 2;

        // Set 9 uses the left wrist and elbow, and set 11 uses the right pair.
        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4;
        // The hit vector z is -0.2 for the 5-damage hits and -0.3 for the 8- and 12-damage ones.
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);






        // Set 11 opens interrupts later, at 10, and its list holds only the three specials.
        set = fighter.animContainer.animSets[11];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;

        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Fl;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 8;
        set.hitData.AttackStart = 2;

        set.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        set.sound = "KickPunch1";
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);

        set.timeModifier = 1.0f;

        // standing fwd kick
        set = fighter.animContainer.animSets[10];
        // Five interrupts open from time 10: the right standing punch and kick, then the three
        // specials.
        set.interrupts.nbrInterruptAnims = 5;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightPunch;
        set.interrupts.interrupAnims[1] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightKick;
        set.interrupts.interrupAnims[2] = 33;
        set.interrupts.interrupAnims[3] = 34;
        set.interrupts.interrupAnims[4] = 35;
        
        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5;

        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "KickPunch1";
        // The kicks start their attack at 4, and the punches at 2.
        set.hitData.AttackStart = 4;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);

        // standing fwd hi kick
        set = fighter.animContainer.animSets[12];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;
        // Its knockdown results in all three stances make this the only standing normal whose
        // unblocked hit uses eHeadKnockDown.
        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;

        set.hitData.DamageBlocked = 0.0f;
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
    /// Mirrors the standing setup for crouching sets 13 to 16. Each set also gets standingState
    /// eCrouching, which the standing sets do not set.
    /// </summary>
    public void InitCarla_CrouchingAttacks(Fighter fighter)
    {

        XyAnimSpace.XyBoneAnimKeySet set;

        // crouching high punch
        set = fighter.animContainer.animSets[13];
        // Six interrupts open from time 8: eItoHighCrouch, the crouching right punch and kick,
        // then the three specials.
        set.interrupts.nbrInterruptAnims = 6;
        set.interrupts.interruptStart = 8;
        set.interrupts.interrupAnims[0] = (ushort)XyAnimSpace.XyAnimations.Name.eItoHighCrouch;
        set.interrupts.interrupAnims[1] = (ushort)XyAnimSpace.XyAnimations.Name.eCrouchRightPunch;
        set.interrupts.interrupAnims[2] = (ushort)XyAnimSpace.XyAnimations.Name.eCrouchRightKick;
        set.interrupts.interrupAnims[3] = 33;
        set.interrupts.interrupAnims[4] = 34;
        set.interrupts.interrupAnims[5] = 35;

        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5;
        set.hitData.AttackStart = 2;

        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);






        // Set 15 repeats set 11's results, its damage of 8 and its -0.3 HitVector, but takes the
        // left wrist and elbow.
        set = fighter.animContainer.animSets[15];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;

        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead2Fl;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 8;
        set.hitData.AttackStart = 2;

        set.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        set.sound = "KickPunch1";
        set.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);

        // crouching low kick
        set = fighter.animContainer.animSets[14];
        // This list names the standing right punch and kick, while set 13 names the crouching
        // ones.
        set.interrupts.nbrInterruptAnims = 5;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightPunch;
        set.interrupts.interrupAnims[1] = (ushort)XyAnimSpace.XyAnimations.Name.eStdRightKick;
        set.interrupts.interrupAnims[2] = 33;
        set.interrupts.interrupAnims[3] = 34;
        set.interrupts.interrupAnims[4] = 35;
        
        
        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Cl;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHead1Fl;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 5;

        set.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.2f);





        // crouching high kick
        set = fighter.animContainer.animSets[16];
        set.interrupts.nbrInterruptAnims = 3;
        set.interrupts.interruptStart = 10;
        set.interrupts.interrupAnims[0] = 33;
        set.interrupts.interrupAnims[1] = 34;
        set.interrupts.interrupAnims[2] = 35;

        // Knockdown in every stance and 12 unblocked damage, as in set 12.
        set.hitData.ResultUnBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
        set.hitData.ResultBlockedStanding = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockStanding2;

        set.hitData.ResultUnBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;
        set.hitData.ResultBlockedCrouching = (ushort)XyAnimSpace.XyAnimations.Name.eHeadBlockCrouch2;

        set.hitData.ResultUnBlockedAir = (ushort)XyAnimSpace.XyAnimations.Name.eHeadKnockDown;

        set.hitData.DamageBlocked = 0.0f;
        set.hitData.DamageUnBlocked = 12;
        // The two attack parts are the right ankle and the left ankle.
        set.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        set.hitData.AttackPart2 = fighter.GetBone("Left_Ankle");
        set.sound = "KickPunch1";
        set.hitData.AttackStart = 4;
        set.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        set.endTimeDelay = 4;
        set.hitData.HitVector = new Vector3(0, 0, -0.3f);

        // Set 12 ends with the same 1.1 timeModifier.
        set.timeModifier = 1.1f;
    }




}
