public partial class FighterInit
{
	// Animation store avoids loading an animation more than once
	private XyObjectSpace.XyObject AnimStore = new XyObjectSpace.XyObject();
    // Model store list, combines all animations with the same model together only 
    // loading the model once
    private XyObjectSpace.XyObject[] ModelStore = new XyObjectSpace.XyObject[12];

    // Projectiles used by the fighters
    private XyObjectSpace.XyObject AceProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject MaxProj = new XyObjectSpace.XyObject();
    /// <summary>
    /// JulisaProj is the object handed to projMan.AddProjectile in UpdateJulisa_Special. It is
    /// created here with its default constructor. None of the methods below load or change it; they
    /// only pass it along.
    /// </summary>
    private XyObjectSpace.XyObject JulisaProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject KlydeProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject KlydeProj2 = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject LucyProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject ReggyProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject RoddricProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject VincentProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject DariusProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject CarlaProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject JackProj = new XyObjectSpace.XyObject();
    private XyObjectSpace.XyObject DavisProj = new XyObjectSpace.XyObject();
	
	/// <summary>
	/// Fills the far, mid and close bands of fighter.AIControl.Tendency with weighted action
	/// indices. Each band is built the same way: a run of SetDicisionRange calls that share one
	/// running total, and then that total is stored as the band's OverallRange. An action that
	/// appears in no band is never given a range by this method.
	/// </summary>
	public void InitJulisa_AITendencies(Fighter fighter)
    {
        // This local is the only state shared across the three bands. The same variable is reused
        // for each band, which is why it is reset between them.
        int total =0;

        // Set the number of actions which correspond to AI air actions
        // (set Air here so we don't always have to do it on the editor side
        fighter.AIControl.AirCounter = 34;

        // total is passed by ref through every call in a band, and its final value becomes that
        // band's OverallRange. Each call's range depends on the calls before it, so reordering
        // these lines changes which range each action gets. The far weights total 20.
        fighter.AIControl.Tendency.FarTendencies.Actions[33].SetDicisionRange(4, ref total);
        // Far band weights: action 33 has 4, actions 35, 36 and 8 have 2 each, and action 2 has
        // 10. Action 2 therefore holds 10 of the 20 units, half of the far band.
        fighter.AIControl.Tendency.FarTendencies.Actions[35].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.FarTendencies.Actions[36].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.FarTendencies.Actions[8].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.FarTendencies.Actions[2].SetDicisionRange(10, ref total);
        // This assignment must follow the band's last SetDicisionRange call. If it came earlier,
        // OverallRange would leave out the weights added after it.
        fighter.AIControl.Tendency.FarTendencies.OverallRange = total;
        // total must be reset to 0 before each band. Otherwise the next band's ranges would start
        // after this band's total.
        total = 0;

        // Mid band weights are 1, 1, 1, 2, 6 and 10, which sum to 21. Action 2 again weighs most
        // at 10 of 21 (about 48%). Action 36 from the far band is absent here, and actions 6 and 4
        // are new.
        fighter.AIControl.Tendency.MidTendencies.Actions[33].SetDicisionRange(1, ref total);
        fighter.AIControl.Tendency.MidTendencies.Actions[35].SetDicisionRange(1, ref total);
        fighter.AIControl.Tendency.MidTendencies.Actions[8].SetDicisionRange(1, ref total);
        fighter.AIControl.Tendency.MidTendencies.Actions[6].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.MidTendencies.Actions[4].SetDicisionRange(6, ref total);
        fighter.AIControl.Tendency.MidTendencies.Actions[2].SetDicisionRange(10, ref total);
        fighter.AIControl.Tendency.MidTendencies.OverallRange = total;
        // This is the last reset. The close band below starts from zero, and total is a local, so
        // nothing needs clearing after the close band.
        total = 0;

        // Close band: sixteen actions whose weights sum to 68. Actions 9 and 13 carry 10 each
        // (about 15% apiece). Action 34 has weight 2 (about 3%) and appears only in this band,
        // while 33 and 35 appear only in the far and mid bands.
        fighter.AIControl.Tendency.CloseTendencies.Actions[34].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[2].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[8].SetDicisionRange(1, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[9].SetDicisionRange(10, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[10].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[11].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[12].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[13].SetDicisionRange(10, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[14].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[15].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[16].SetDicisionRange(5, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[6].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[7].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[3].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[5].SetDicisionRange(2, ref total);
        fighter.AIControl.Tendency.CloseTendencies.Actions[4].SetDicisionRange(2, ref total);
        // With the weights listed above, this band's weights sum to 68, against 20 for far and 21
        // for mid.
        fighter.AIControl.Tendency.CloseTendencies.OverallRange = total;
    }

    /// <summary>
    /// Spawns at most one projectile per pass through this method, and only when three things hold:
    /// anim set 34 is playing, its time has reached 3.0, and the fighter has emitted nothing yet. A
    /// new hitData object is built on every call, but it is filled and used only when that branch
    /// runs.
    /// </summary>
    public void UpdateJulisa_Special(Fighter fighter, XyObjectSpace.XyProjectileManager projMan)
    {
        // Create the hit data 
        XyAnimSpace.XyHitData hitData = new XyAnimSpace.XyHitData();

        // The time test uses >= rather than ==, so the shot still fires if time steps past 3.0
        // without landing on it exactly. The nbrProjectileEmitted test keeps later calls in the
        // same state from adding more projectiles. Nothing in this method sets that count back to
        // 0.
        if (fighter.animContainer.currentSet == 34 &&
        fighter.animContainer.time >= 3.0f &&
        fighter.nbrProjectileEmitted == 0)
        {
            // Set attack specific informataion
            hitData.MaxHits = 5;
            // This projectile carries its own hit data. The melee attacks instead write into their
            // anim set's hitData.
            hitData.NbrHits = 0;
            hitData.HitDelay = 0.1f;
            // Blocked and unblocked damage are both 1.0 here. Every melee attack configured in
            // this class sets DamageBlocked to 0.0.
            hitData.DamageBlocked = 1.0f;
            hitData.DamageUnBlocked = 1.0f;
            // The z component is -0.9. The melee attacks use -0.2 or -0.3.
            hitData.HitVector = new Microsoft.Xna.Framework.Vector3(0.0f, 0.00f, -0.9f);
            // The Result numbers 19, 22, 25, 27 and 29 are indices that InitJulisa_ActionData sets
            // up as block sets (19–23) and hit sets (25–30).
            hitData.ResultUnBlockedStanding = 25;
            hitData.ResultBlockedStanding = 19;
            hitData.ResultUnBlockedCrouching = 27;
            hitData.ResultBlockedCrouching = 22;
            // Air uses 29 here, while standAttLeft uses 25. Index 29 is the set that
            // InitJulisa_ActionData gives the "HitKO" sound.
            hitData.ResultUnBlockedAir = 29;


            // A uniform scale of 1.5 on all three axes.
            Microsoft.Xna.Framework.Vector3 Scale = new Microsoft.Xna.Framework.Vector3(1.5f);
            Microsoft.Xna.Framework.Vector3 Dir = new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 1.0f);
            // Dir starts as local +Z and is turned by the fighter's matrix. The same rotated
            // vector sets both the travel direction and the spawn offset below, so both follow the
            // fighter's facing.
            Dir = fighter.matrix.Rotate(Dir);

            // The spawn point is raised 4 units and pushed 3 units along Dir. For example, a
            // fighter at the origin with Dir = (0,0,1) spawns the projectile at (0,4,3).
            projMan.AddProjectile(Scale, 0.0f, 30, Dir,
                JulisaProj, fighter.posOrient.position + new Microsoft.Xna.Framework.Vector3(0, 4.0f, 0) + (Dir * 3.0f),
                fighter,
                hitData,
                new Microsoft.Xna.Framework.Vector3(0, 0, 0));

            // GetLastAdded is read straight after AddProjectile, so these two flags land on the
            // projectile just created. If another projectile were added in between, the flags
            // would go to that one instead.
            projMan.GetLastAdded().reflect = true;
            projMan.GetLastAdded().destructable = false;

            // Up the count
            fighter.nbrProjectileEmitted++;
        }
    }

    /// <summary>
    /// Configures standing attack sets 9 to 12 on the fighter's animContainer. For each set it
    /// writes the interrupt list, an optional forward motion, the hit data, the sound, the end
    /// delay and, for the heavier pair, a time modifier. Each block writes only its own set, so the
    /// order of the blocks (9, 11, 10, 12) does not matter. InitJulisa_ActionData calls this
    /// method.
    /// </summary>
    public void InitJulisa_StandingAttacks(Fighter fighter)
    {
        //--------------------------
        // Standing Att Left -------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttLeft = fighter.animContainer.animSets[9];

        // Setup interrupt information
        standAttLeft.interrupts.nbrInterruptAnims = 6;
        // nbrInterruptAnims must equal the number of filled interrupAnims slots; here it is 6, for
        // slots 0 to 5. Set 9 can be cut into sets 10, 11, 12 or 33–35. Its interrupt window opens
        // at 8.0, earlier than the 10.0 used by the other three sets.
        standAttLeft.interrupts.interruptStart = 8.0f;
        standAttLeft.interrupts.interrupAnims[0] = 10;
        standAttLeft.interrupts.interrupAnims[1] = 11;
        standAttLeft.interrupts.interrupAnims[2] = 12;
        standAttLeft.interrupts.interrupAnims[3] = 33;
        standAttLeft.interrupts.interrupAnims[4] = 34;
        standAttLeft.interrupts.interrupAnims[5] = 35;

        // Setup attack information
        standAttLeft.hitData.ResultUnBlockedStanding = 25;
        standAttLeft.hitData.ResultBlockedStanding = 19;
        standAttLeft.hitData.ResultUnBlockedCrouching = 27;
        standAttLeft.hitData.ResultBlockedCrouching = 22;
        // Air uses the same result index as unblocked standing, 25.
        standAttLeft.hitData.ResultUnBlockedAir = 25;

        // A blocked hit does 0 damage and an unblocked hit does 5.
        standAttLeft.hitData.DamageBlocked = 0.0f;
        standAttLeft.hitData.DamageUnBlocked = 5.0f;
        standAttLeft.hitData.AttackStart = 2.0f;
        // Both attack bones are looked up by name, so the strings must match the bone names in the
        // fighter's skeleton.
        standAttLeft.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        standAttLeft.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        standAttLeft.sound = "KickPunch1";
        standAttLeft.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttLeft.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.2f);


        //--------------------------
        // Standing Att Right2 -----
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttRight2 = fighter.animContainer.animSets[11];

        // Setup interrupt information
        standAttRight2.interrupts.nbrInterruptAnims = 3;
        // Set 11 can only be cut into the special sets 33–35, not into the other standing attacks.
        standAttRight2.interrupts.interruptStart = 10.0f;
        standAttRight2.interrupts.interrupAnims[0] = 33;
        standAttRight2.interrupts.interrupAnims[1] = 34;
        standAttRight2.interrupts.interrupAnims[2] = 35;

        // Setup motion vector for the attack
        standAttRight2.motionVector = new Microsoft.Xna.Framework.Vector3(0, 0, 0.5f);
        // The set moves forward at 0.5 on z until time 5.0.
        standAttRight2.motionVectorTimeEnd = 5.0f; // Stop moving after the 5th frame

        // Setup attack information
        standAttRight2.hitData.ResultUnBlockedStanding = 26;
        standAttRight2.hitData.ResultBlockedStanding = 20;
        standAttRight2.hitData.ResultUnBlockedCrouching = 28;
        standAttRight2.hitData.ResultBlockedCrouching = 23;
        standAttRight2.hitData.ResultUnBlockedAir = 26;

        standAttRight2.hitData.DamageBlocked = 0.0f;
        // Unblocked damage is 8, between the light attacks (5) and set 12 (12).
        standAttRight2.hitData.DamageUnBlocked = 8.0f;
        standAttRight2.hitData.AttackStart = 2.0f;
        standAttRight2.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        standAttRight2.hitData.AttackPart2 = fighter.GetBone("Left_Wrist");
        standAttRight2.sound = "KickPunch1";
        standAttRight2.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttRight2.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.3f);

        // Sets 11 and 12 in this method, and 15 and 16 in the crouching method, use 0.9. The idle
        // sets use 1.5.
        standAttRight2.timeModifier = 0.9f;

        //--------------------------
        // Standing Att Right ------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttRight = fighter.animContainer.animSets[10];

        // Setup interrupt information
        standAttRight.interrupts.nbrInterruptAnims = 5;
        // Set 10 can go on to sets 11 and 12 or to 33–35, but not back to set 9. Together with set
        // 9's list, this forms a chain from lighter to heavier attacks.
        standAttRight.interrupts.interruptStart = 10.0f;
        standAttRight.interrupts.interrupAnims[0] = 11;
        standAttRight.interrupts.interrupAnims[1] = 12;
        standAttRight.interrupts.interrupAnims[2] = 33;
        standAttRight.interrupts.interrupAnims[3] = 34;
        standAttRight.interrupts.interrupAnims[4] = 35;

        // Setup attack information
        standAttRight.hitData.ResultUnBlockedStanding = 25;
        standAttRight.hitData.ResultBlockedStanding = 19;
        standAttRight.hitData.ResultUnBlockedCrouching = 27;
        standAttRight.hitData.ResultBlockedCrouching = 22;
        standAttRight.hitData.ResultUnBlockedAir = 25;

        standAttRight.hitData.DamageBlocked = 0.0f;
        standAttRight.hitData.DamageUnBlocked = 5.0f;
        // This set is a kick: it tracks the right ankle and shin. It also starts its attack later
        // (4.0) than set 9 (2.0).
        standAttRight.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        standAttRight.hitData.AttackPart2 = fighter.GetBone("Right_Shin");
        standAttRight.sound = "KickPunch1";
        standAttRight.hitData.AttackStart = 4.0f;
        standAttRight.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttRight.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.2f);


        //--------------------------
        // Standing Att Left2 -------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttLeft2 = fighter.animContainer.animSets[12];

        // Setup interrupt information
        standAttLeft2.interrupts.nbrInterruptAnims = 3;
        // Set 12, like set 11, can only be interrupted into 33–35.
        standAttLeft2.interrupts.interruptStart = 10.0f;
        standAttLeft2.interrupts.interrupAnims[0] = 33;
        standAttLeft2.interrupts.interrupAnims[1] = 34;
        standAttLeft2.interrupts.interrupAnims[2] = 35;

        // Setup motion vector for the attack
        standAttLeft2.motionVector = new Microsoft.Xna.Framework.Vector3(0, 0, 0.5f);
        // Forward motion runs to 6.0, one step longer than set 11's 5.0.
        standAttLeft2.motionVectorTimeEnd = 6.0f; // Stop moving after the 6th frame

        // Setup attack information
        standAttLeft2.hitData.ResultUnBlockedStanding = 29;
        standAttLeft2.hitData.ResultBlockedStanding = 20;
        standAttLeft2.hitData.ResultUnBlockedCrouching = 29;
        standAttLeft2.hitData.ResultBlockedCrouching = 23;
        standAttLeft2.hitData.ResultUnBlockedAir = 29;

        standAttLeft2.hitData.DamageBlocked = 0.0f;
        // At 12 unblocked damage, this is the heaviest standing attack.
        standAttLeft2.hitData.DamageUnBlocked = 12.0f;
        standAttLeft2.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        standAttLeft2.hitData.AttackPart2 = fighter.GetBone("Left_Shin");
        standAttLeft2.sound = "KickPunch1";
        standAttLeft2.hitData.AttackStart = 4.0f;
        standAttLeft2.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttLeft2.hitData.HitVector =
        new Microsoft.Xna.Framework.Vector3(0, 0, -0.3f);

        // Same time modifier as set 11.
        standAttLeft2.timeModifier = 0.9f;
    }

    /// <summary>
    /// Mirrors InitJulisa_StandingAttacks for crouching sets 13 to 16. Each set is also marked
    /// eCrouching. The local variable names are reused from the standing method, but here they
    /// refer to sets 13–16.
    /// </summary>
    public void InitJulisa_CrouchingAttacks(Fighter fighter)
    {
        //--------------------------
        // Crouch Att Left ---------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttLeft = fighter.animContainer.animSets[13];

        // Setup interrupt information
        standAttLeft.interrupts.nbrInterruptAnims = 6;
        // Set 13 can go on to crouching sets 14, 15 and 16 or to 33–35. This matches how standing
        // set 9 chains into 10, 11 and 12.
        standAttLeft.interrupts.interruptStart = 8.0f;
        standAttLeft.interrupts.interrupAnims[0] = 14;
        standAttLeft.interrupts.interrupAnims[1] = 15;
        standAttLeft.interrupts.interrupAnims[2] = 16;
        standAttLeft.interrupts.interrupAnims[3] = 33;
        standAttLeft.interrupts.interrupAnims[4] = 34;
        standAttLeft.interrupts.interrupAnims[5] = 35;

        // Setup attack information
        standAttLeft.hitData.ResultUnBlockedStanding = 25;
        standAttLeft.hitData.ResultBlockedStanding = 19;
        standAttLeft.hitData.ResultUnBlockedCrouching = 27;
        standAttLeft.hitData.ResultBlockedCrouching = 22;
        standAttLeft.hitData.ResultUnBlockedAir = 25;

        standAttLeft.hitData.DamageBlocked = 0.0f;
        standAttLeft.hitData.DamageUnBlocked = 5.0f;
        standAttLeft.hitData.AttackStart = 2.0f;
        standAttLeft.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        standAttLeft.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        standAttLeft.sound = "KickPunch1";
        // eCrouching marks this as a crouching set. The standing attacks never assign
        // standingState.
        standAttLeft.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        standAttLeft.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttLeft.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.2f);

        //--------------------------
        // Crouch Att Left2 --------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttLeft2 = fighter.animContainer.animSets[15];

        // Setup interrupt information
        standAttLeft2.interrupts.nbrInterruptAnims = 3;
        // Set 15 accepts only the special sets 33–35 as interrupts.
        standAttLeft2.interrupts.interruptStart = 10.0f;
        standAttLeft2.interrupts.interrupAnims[0] = 33;
        standAttLeft2.interrupts.interrupAnims[1] = 34;
        standAttLeft2.interrupts.interrupAnims[2] = 35;

        // Setup motion vector for the attack
        standAttLeft2.motionVector = new Microsoft.Xna.Framework.Vector3(0, 0, 0.5f);
        // Forward motion stops at 4.0.
        standAttLeft2.motionVectorTimeEnd = 4.0f; // Stop moving after the 4th frame

        // Setup attack information
        standAttLeft2.hitData.ResultUnBlockedStanding = 26;
        standAttLeft2.hitData.ResultBlockedStanding = 20;
        standAttLeft2.hitData.ResultUnBlockedCrouching = 28;
        standAttLeft2.hitData.ResultBlockedCrouching = 23;
        standAttLeft2.hitData.ResultUnBlockedAir = 26;

        standAttLeft2.hitData.DamageBlocked = 0.0f;
        standAttLeft2.hitData.DamageUnBlocked = 8.0f;
        standAttLeft2.hitData.AttackStart = 2.0f;
        standAttLeft2.hitData.AttackPart1 = fighter.GetBone("Left_Ankle");
        standAttLeft2.hitData.AttackPart2 = fighter.GetBone("Right_Ankle");
        standAttLeft2.sound = "KickPunch1";
        standAttLeft2.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        standAttLeft2.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttLeft2.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.3f);

        // Same 0.9 modifier as the other heavier variants.
        standAttLeft2.timeModifier = 0.9f;

        //--------------------------
        // Crouch Att Right ---------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttRight = fighter.animContainer.animSets[14];

        // Setup interrupt information
        standAttRight.interrupts.nbrInterruptAnims = 5;
        // Set 14 lists indices 11, 12 and 33–35.
        standAttRight.interrupts.interruptStart = 10.0f;
        standAttRight.interrupts.interrupAnims[0] = 11;
        standAttRight.interrupts.interrupAnims[1] = 12;
        standAttRight.interrupts.interrupAnims[2] = 33;
        standAttRight.interrupts.interrupAnims[3] = 34;
        standAttRight.interrupts.interrupAnims[4] = 35;

        // Setup attack information
        standAttRight.hitData.ResultUnBlockedStanding = 25;
        standAttRight.hitData.ResultBlockedStanding = 19;
        standAttRight.hitData.ResultUnBlockedCrouching = 27;
        standAttRight.hitData.ResultBlockedCrouching = 22;
        standAttRight.hitData.ResultUnBlockedAir = 25;

        standAttRight.hitData.DamageBlocked = 0.0f;
        standAttRight.hitData.DamageUnBlocked = 5.0f;
        // This set tracks both wrists, one on each arm.
        standAttRight.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        standAttRight.hitData.AttackPart2 = fighter.GetBone("Right_Wrist");
        standAttRight.sound = "KickPunch1";
        standAttRight.hitData.AttackStart = 4.0f;
        standAttRight.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        standAttRight.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttRight.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.2f);


        //--------------------------
        // Crouch Att Right2 -------
        //--------------------------
        XyAnimSpace.XyBoneAnimKeySet standAttRight2 = fighter.animContainer.animSets[16];

        // Setup interrupt information
        standAttRight2.interrupts.nbrInterruptAnims = 3;
        // Set 16 accepts only 33–35 as interrupts.
        standAttRight2.interrupts.interruptStart = 10.0f;
        standAttRight2.interrupts.interrupAnims[0] = 33;
        standAttRight2.interrupts.interrupAnims[1] = 34;
        standAttRight2.interrupts.interrupAnims[2] = 35;

        // Setup motion vector for the attack
        standAttRight2.motionVector = new Microsoft.Xna.Framework.Vector3(0, 0, 0.7f);
        // This set moves forward faster, at 0.7 on z, than the other attacks (0.5), and stops at
        // 4.0.
        standAttRight2.motionVectorTimeEnd = 4.0f; // Stop moving after the 4th frame

        // Setup attack information
        standAttRight2.hitData.ResultUnBlockedStanding = 29;
        standAttRight2.hitData.ResultBlockedStanding = 20;
        standAttRight2.hitData.ResultUnBlockedCrouching = 29;
        standAttRight2.hitData.ResultBlockedCrouching = 23;
        standAttRight2.hitData.ResultUnBlockedAir = 29;

        standAttRight2.hitData.DamageBlocked = 0.0f;
        // At 12 unblocked damage, this ties set 12 as the strongest melee hit.
        standAttRight2.hitData.DamageUnBlocked = 12.0f;
        standAttRight2.hitData.AttackPart1 = fighter.GetBone("Right_Wrist");
        standAttRight2.hitData.AttackPart2 = fighter.GetBone("Right_Elbow");
        standAttRight2.sound = "KickPunch1";
        standAttRight2.hitData.AttackStart = 4.0f;
        standAttRight2.standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        standAttRight2.endTimeDelay = 4.0f; // Delay until the next block can be started
        standAttRight2.hitData.HitVector =
            new Microsoft.Xna.Framework.Vector3(0, 0, -0.3f);

        standAttRight2.timeModifier = 0.9f;
    }
	
    /// <summary>
    /// Sets Julisa's animation speed and configures each anim set by index: type, interrupts,
    /// motion, facing, looping, sounds and invincibility. It then calls the standing and crouching
    /// attack setups and fills the hit data for air sets 17 and 18. The calls write fields that
    /// this method does not touch, so setting animType before or after them gives the same result.
    /// </summary>
    public void InitJulisa_ActionData(Fighter fighter)
    {
        // animSpeed is a per-fighter value, stored directly on the fighter.
        fighter.animSpeed = 0.8f;

        // --------------------
        // Idle Anim ----------
        // --------------------
        fighter.animContainer.animSets[0].animType = XyAnimSpace.XyAnimType.eIdle;
        // The idle, walk and run sets use -1 for nbrInterruptAnims. The air attacks use 0, and the
        // jumps use 2 with filled lists.
        fighter.animContainer.animSets[0].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[0].allowSetFacing = true;
        // Both idle sets use 1.5, the largest timeModifier in this class.
        fighter.animContainer.animSets[0].timeModifier = 1.5f;


        // ---------------------
        // Idle Crouch Anim ----
        // ---------------------
        fighter.animContainer.animSets[1].animType = XyAnimSpace.XyAnimType.eIdle;
        fighter.animContainer.animSets[1].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[1].allowSetFacing = true;
        // Set 1 differs from set 0 only by being marked eCrouching.
        fighter.animContainer.animSets[1].standingState = XyAnimSpace.XyAnimStandingState.eCrouching;
        fighter.animContainer.animSets[1].timeModifier = 1.5f;

        // ---------------------
        // Walk Forward Anim ---
        // ---------------------
        fighter.animContainer.animSets[2].animType = XyAnimSpace.XyAnimType.eMotion;
        // Walk forward uses z = 1.8, the largest motion speed set here.
        fighter.animContainer.animSets[2].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[2].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 1.8f);

        // ------------------------
        // Jump Forward -----------
        // ------------------------
        fighter.animContainer.animSets[4].animType = XyAnimSpace.XyAnimType.eJump;
        // Each of the three jump sets can be interrupted by air attacks 17 or 18 from time 10.0
        // onward.
        fighter.animContainer.animSets[4].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[4].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[4].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[4].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 0.8f);
        // Forward drift of 0.8 on z lasts until time 20.0.
        fighter.animContainer.animSets[4].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[4].standingState = XyAnimSpace.XyAnimStandingState.eAir;

        // ------------------------
        // Jump Backward ----------
        // ------------------------
        fighter.animContainer.animSets[5].animType = XyAnimSpace.XyAnimType.eJump;
        fighter.animContainer.animSets[5].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[5].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[5].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[5].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[5].motionVectorTimeEnd = 20.0f;
        fighter.animContainer.animSets[5].standingState = XyAnimSpace.XyAnimStandingState.eAir;

        // ------------------------
        // Jump Straight Up -------
        // ------------------------
        fighter.animContainer.animSets[3].animType = XyAnimSpace.XyAnimType.eJump;
        // The straight jump keeps the same interrupts and air state but has no motionVector.
        fighter.animContainer.animSets[3].interrupts.nbrInterruptAnims = 2;
        fighter.animContainer.animSets[3].interrupts.interruptStart = 10.0f;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[0] = 17;
        fighter.animContainer.animSets[3].interrupts.interrupAnims[1] = 18;
        fighter.animContainer.animSets[3].standingState = XyAnimSpace.XyAnimStandingState.eAir;

        // ---------------------
        // Walk Backward Anim --
        // ---------------------
        fighter.animContainer.animSets[6].animType = XyAnimSpace.XyAnimType.eMotion;
        // Set 6 moves at +0.5 on z and set 7 at -0.5. These two are the only sets here marked
        // looping.
        fighter.animContainer.animSets[6].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, 0.5f);
        fighter.animContainer.animSets[6].allowSetFacing = true;
        fighter.animContainer.animSets[6].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[6].looping = true;

        // ---------------------
        // Run Forward Anim ----
        // ---------------------
        fighter.animContainer.animSets[7].animType = XyAnimSpace.XyAnimType.eMotion;
        fighter.animContainer.animSets[7].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.5f);
        fighter.animContainer.animSets[7].allowSetFacing = true;
        fighter.animContainer.animSets[7].interrupts.nbrInterruptAnims = -1;
        fighter.animContainer.animSets[7].looping = true;

        // --------------------
        // Punches & Kicks
        // --------------------            
        fighter.animContainer.animSets[9].animType = XyAnimSpace.XyAnimType.eAttackHigh;
        // Standing sets 9–12 and the special sets 33–35 are typed eAttackHigh. Crouching sets
        // 13–16 are typed eAttackLow.
        fighter.animContainer.animSets[11].animType = XyAnimSpace.XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[10].animType = XyAnimSpace.XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[12].animType = XyAnimSpace.XyAnimType.eAttackHigh;
        fighter.animContainer.animSets[13].animType = XyAnimSpace.XyAnimType.eAttackLow;
        fighter.animContainer.animSets[15].animType = XyAnimSpace.XyAnimType.eAttackLow;
        fighter.animContainer.animSets[14].animType = XyAnimSpace.XyAnimType.eAttackLow;
        fighter.animContainer.animSets[16].animType = XyAnimSpace.XyAnimType.eAttackLow;

        // Both air attacks allow 0 interrupts, set posFollowBase and usePosAnim, and are marked
        // eAir. Their hit data is filled after the setup calls below.
        fighter.animContainer.animSets[17].animType = XyAnimSpace.XyAnimType.eAttackAir;
        fighter.animContainer.animSets[17].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[17].posFollowBase = true;
        fighter.animContainer.animSets[17].usePosAnim = true;
        fighter.animContainer.animSets[17].standingState = XyAnimSpace.XyAnimStandingState.eAir;

        fighter.animContainer.animSets[18].animType = XyAnimSpace.XyAnimType.eAttackAir;
        fighter.animContainer.animSets[18].interrupts.nbrInterruptAnims = 0;
        fighter.animContainer.animSets[18].posFollowBase = true;
        fighter.animContainer.animSets[18].usePosAnim = true;
        fighter.animContainer.animSets[18].standingState = XyAnimSpace.XyAnimStandingState.eAir;

        // --------------------------
        // Blocks -------------------
        // --------------------------
        fighter.animContainer.animSets[19].animType = XyAnimSpace.XyAnimType.eBlock;
        // Blocks are configured at indices 19, 20, 22 and 23, all with the "BlockLight" sound.
        fighter.animContainer.animSets[19].sound = "BlockLight";

        fighter.animContainer.animSets[20].animType = XyAnimSpace.XyAnimType.eBlock;
        fighter.animContainer.animSets[20].sound = "BlockLight";

        fighter.animContainer.animSets[22].animType = XyAnimSpace.XyAnimType.eBlock;
        fighter.animContainer.animSets[22].sound = "BlockLight";

        fighter.animContainer.animSets[23].animType = XyAnimSpace.XyAnimType.eBlock;
        fighter.animContainer.animSets[23].sound = "BlockLight";

        // --------------------------
        // Hits ---------------------
        // --------------------------
        fighter.animContainer.animSets[25].animType = XyAnimSpace.XyAnimType.eHit;
        // The hit sets alternate: 25 and 27 play "HitLight", and 26 and 28 play "HitHard".
        fighter.animContainer.animSets[25].sound = "HitLight";

        fighter.animContainer.animSets[26].animType = XyAnimSpace.XyAnimType.eHit;
        fighter.animContainer.animSets[26].sound = "HitHard";

        fighter.animContainer.animSets[27].animType = XyAnimSpace.XyAnimType.eHit;
        fighter.animContainer.animSets[27].sound = "HitLight";

        fighter.animContainer.animSets[28].animType = XyAnimSpace.XyAnimType.eHit;
        fighter.animContainer.animSets[28].sound = "HitHard";

        // ---------------------------
        // HitKO ---------------------
        // ---------------------------
        fighter.animContainer.animSets[29].animType = XyAnimSpace.XyAnimType.eHit;
        // Sets 29 and 30 have identical settings: a "HitKO" sound, a -0.8 z push until time 22.0,
        // invincibleStart at 60.0, and the eStanding state.
        fighter.animContainer.animSets[29].sound = "HitKO";
        fighter.animContainer.animSets[29].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[29].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[29].invincibleStart = 60.0f;
        fighter.animContainer.animSets[29].standingState = XyAnimSpace.XyAnimStandingState.eStanding;


        fighter.animContainer.animSets[30].animType = XyAnimSpace.XyAnimType.eHit;
        fighter.animContainer.animSets[30].sound = "HitKO";
        fighter.animContainer.animSets[30].motionVector =
            new Microsoft.Xna.Framework.Vector3(0.0f, 0.0f, -0.8f);
        fighter.animContainer.animSets[30].motionVectorTimeEnd = 22.0f;
        fighter.animContainer.animSets[30].invincibleStart = 60.0f;
        fighter.animContainer.animSets[30].standingState = XyAnimSpace.XyAnimStandingState.eStanding;

        // ---------------------------
        // Special 1 -----------------
        // ---------------------------
        fighter.animContainer.animSets[31].animType = XyAnimSpace.XyAnimType.eHit;
        // Set 31 is typed eHit, with invincibleStart set to 0.0.
        fighter.animContainer.animSets[31].invincibleStart = 0.0f;


        // ---------------------------
        // New Attacks ---------------
        // ---------------------------
        fighter.animContainer.animSets[33].animType = XyAnimSpace.XyAnimType.eAttackHigh;

        // Set 34 is the set whose time UpdateJulisa_Special checks before spawning its projectile.
        fighter.animContainer.animSets[34].animType = XyAnimSpace.XyAnimType.eAttackHigh;

        fighter.animContainer.animSets[35].animType = XyAnimSpace.XyAnimType.eAttackHigh;

        // These two calls fill in sets 9–16. They must run on the same fighter whose bones GetBone
        // resolves.
        InitJulisa_StandingAttacks(fighter);
        InitJulisa_CrouchingAttacks(fighter);

        // --------------------------
        // Air Attack
        // --------------------------
        XyAnimSpace.XyBoneAnimKeySet airAtt1 = fighter.animContainer.animSets[17];

        // Setup attack information
        airAtt1.hitData.ResultUnBlockedStanding = 26;
        airAtt1.hitData.ResultBlockedStanding = 20;
        airAtt1.hitData.ResultUnBlockedCrouching = 28;
        // Unlike the ground attacks, both air attacks use 28 for blocked crouching, the same index
        // as unblocked crouching.
        airAtt1.hitData.ResultBlockedCrouching = 28;
        airAtt1.hitData.ResultUnBlockedAir = 29;

        airAtt1.hitData.DamageBlocked = 0.0f;
        // Air attack 17 does 8 unblocked damage and air attack 18 does 6. Both do 0 when blocked.
        airAtt1.hitData.DamageUnBlocked = 8.0f;
        airAtt1.hitData.AttackStart = 4.0f;
        airAtt1.hitData.AttackPart1 = fighter.GetBone("Left_Wrist");
        airAtt1.hitData.AttackPart2 = fighter.GetBone("Left_Elbow");
        // Air attacks use "KickPunch2"; all ground attacks use "KickPunch1".
        airAtt1.sound = "KickPunch2";

        // --------------------------
        // Air Attack2
        // --------------------------
        XyAnimSpace.XyBoneAnimKeySet airAtt2 = fighter.animContainer.animSets[18];


        // Setup attack information
        airAtt2.hitData.ResultUnBlockedStanding = 26;
        airAtt2.hitData.ResultBlockedStanding = 20;
        airAtt2.hitData.ResultUnBlockedCrouching = 28;
        airAtt2.hitData.ResultBlockedCrouching = 28;
        airAtt2.hitData.ResultUnBlockedAir = 29;

        airAtt2.hitData.DamageBlocked = 0.0f;
        airAtt2.hitData.DamageUnBlocked = 6.0f;
        airAtt2.hitData.AttackStart = 4.0f;
        // The second air attack tracks both ankles.
        airAtt2.hitData.AttackPart1 = fighter.GetBone("Right_Ankle");
        airAtt2.hitData.AttackPart2 = fighter.GetBone("Left_Ankle");
        airAtt2.sound = "KickPunch2";
    }
	
    /// <summary>
    /// The body is empty, so calling this method leaves AnimStore as its field initializer created
    /// it.
    /// </summary>
    public void InitAnimStore()
    {

    }
    /// <summary>
    /// The body is empty, so ModelStore keeps the 12 null entries that its array initializer
    /// produces.
    /// </summary>
    public void InitModelStores()
    {

    }
}
