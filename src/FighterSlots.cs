/// <summary>
/// The animation slots under the names the fighter set-ups use. Every fighter loads the same
/// layout (see MelsaRo.XyMoves): 0 idle standing, 1 idle crouching, 2 run, 3 to 5 jumps, 6 and 7
/// steps, 8 evade, 9 to 12 high attacks, 13 to 16 low attacks, 17 and 18 air attacks, 19 to 21
/// high blocks, 22 to 24 low blocks, 25 and 26 high hits, 27 and 28 low hits, 29 fly back,
/// 30 fly up, 31 get up, 32 KO, 33 to 35 specials, 36 dance.
/// </summary>
public static class animConsts
{
    /// <summary>
    /// Each constant is a slot index into a fighter's animation sets, the int that
    /// XyObject.SetAnimation takes; the values match XyFighterAnims and FighterActionID member by
    /// member, so changing one breaks that match.
    /// </summary>
    public const int IDLE_STANDING = 0;
    public const int IDLE_CROUCHING = 1;
    public const int RUN_FORWARD = 2;
    public const int JUMP_UP = 3;
    public const int JUMP_FORWARD = 4;
    public const int JUMP_BACKWARD = 5;
    public const int STEP_FORWARD = 6;
    public const int STEP_BACKWARD = 7;
    /// <summary>
    /// Slot 8 holds the evade set; e_Set_Evade1 and eShadowEvade name the same index.
    /// </summary>
    public const int PUNCH_DUCK_FORWARDS = 8;
    public const int HIGH_QUICK_ATTACK1 = 9;
    public const int HIGH_QUICK_ATTACK2 = 10;
    public const int HIGH_HARD_ATTACK1 = 11;
    public const int HIGH_HARD_ATTACK2 = 12;
    public const int LOW_QUICK_ATTACK1 = 13;
    public const int LOW_QUICK_ATTACK2 = 14;
    public const int LOW_HARD_ATTACK1 = 15;
    public const int LOW_HARD_ATTACK2 = 16;
    /// <summary>
    /// Slots 17 and 18 are the air attacks, the same numbers as eAirAttack1, eAirAttack2 and the
    /// two e_Set_CrouchHighQuick members.
    /// </summary>
    public const int AIR_ATTACK1 = 17;
    public const int AIR_ATTACK2 = 18;
    public const int BLOCK_HIGH_STANDING = 19;
    public const int BLOCK_HIGH_CROUCHING = 20;
    public const int BLOCKED_HIGH = 21;
    public const int BLOCK_LOW_STANDING = 22;
    public const int BLOCK_LOW_CROUCHING = 23;
    public const int BLOCKED_LOW = 24;
    public const int HIGH_HIT_LIGHT = 25;
    public const int HIGH_HIT_HARD = 26;
    public const int LOW_HIT_LIGHT = 27;
    public const int LOW_HIT_HARD = 28;
    public const int FLY_HIT_BACK = 29;
    public const int FLY_HIT_UP = 30;
    public const int LAY_FACE_DOWN = 31;
    public const int KO_DEAD = 32;
    public const int SPECIAL1 = 33;
    public const int SPECIAL2 = 34;
    public const int SPECIAL1_AIR = 35;
    public const int DANCE1 = 36;
}

/// <summary>
/// Only the first member is numbered, so each later one is one more than the one before, and
/// inserting or moving a member shifts every slot after it.
/// </summary>
public enum XyFighterAnims : int
{
    e_Set_IdleStanding = 0,
    e_Set_IdleCrouching,
    e_Set_RunForward,
    e_Set_JumpUp,
    e_Set_JumpForward,
    e_Set_JumpBack,
    e_Set_StepForward,
    e_Set_StepBack,
    e_Set_Evade1,
    e_Set_HighQuick1,
    e_Set_HighQuick2,
    e_Set_HighHard1,
    e_Set_HighHard2,
    e_Set_LowQuick1,
    e_Set_LowQuick2,
    e_Set_LowHard1,
    e_Set_LowHard2,
    e_Set_CrouchHighQuick1,
    e_Set_CrouchHighQuick2,
    e_Set_BlockHighUp,
    e_Set_BlockHighDown,
    e_Set_BlockHighDown2,
    e_Set_BlockLowUp,
    e_Set_BlockLowDown,
    e_Set_BlockLowDown2,
    e_Set_GettingBlockedHighUp,
    e_Set_GettingBlockedHighDown,
    e_Set_HitLowUp,
    e_Set_HitLowDown,
    e_Set_HitFlyBack,
    e_Set_HitFlayUp,
    e_Set_GetupFromFace,
    e_Set_HitBottom,
    e_Set1,
    e_Set2,
    e_Set_Power,
    e_Set_Dance,
    /// <summary>
    /// One past the last slot: e_Set_Dance is 36, so this is 37, the slot count, fit for an array
    /// size or loop bound.
    /// </summary>
    e_SetMax
}

/// <summary>
/// Numbered the same implicit way from 0, so each action ID equals its slot; eTaunt1 lands on 36,
/// the dance slot.
/// </summary>
public enum FighterActionID : int
{
    eIdleStanding = 0,
    eIdleCrouching,
    eFwdRun,
    eJumpNeutral,
    eJumpForward,
    eJumpBackward,
    eStepForward,
    eStepBackward,
    eShadowEvade,
    eHighAttack1,
    eHighAttack2,
    eHighAttack3,
    eHighAttack4,
    eLowAttack1,
    eLowAttack2,
    eLowAttack3,
    eLowAttack4,
    eAirAttack1,
    eAirAttack2,
    eHighBlock1,
    eHighBlock2,
    eHighBlock3,
    eLowBlock1,
    eLowBlock2,
    eLowBlock3,
    eHitHigh1,
    eHitHigh2,
    eHitLow1,
    eHitLow2,
    eHitFlyBack1,
    eHitFlyUp1,
    eHitRecovery1,
    eHitKO,
    eSpecial1,
    eSpecial2,
    eSpecial3,
    eTaunt1
}

namespace XyAnimSpace
{
    public static class XyAnimations
    {
        /// <summary>
        /// Each member is given its number outright, so values hold if members are added or
        /// removed; slots 13, 17, 18, 21 and 24 have no name here.
        /// </summary>
        public enum Name : int
        {
            /// <summary>
            /// 10 matches HIGH_QUICK_ATTACK2, and 11 and 12 the high hard attacks.
            /// </summary>
            eItoHighStd = 10,
            eStdRightPunch = 11,
            eStdRightKick = 12,
            eItoHighCrouch = 14,
            eCrouchRightPunch = 15,
            eCrouchRightKick = 16,
            /// <summary>
            /// 19, 20, 22 and 23 are the standing and crouching high and low block slots.
            /// </summary>
            eHeadBlockStanding = 19,
            eHeadBlockStanding2 = 20,
            eHeadBlockCrouch = 22,
            eHeadBlockCrouch2 = 23,
            /// <summary>
            /// 25 to 28 are the high and low hit slots, 29 fly back and 30 fly up, as in
            /// animConsts.
            /// </summary>
            eHead1Fl = 25,
            eHead2Fl = 26,
            eHead1Cl = 27,
            eHead2Cl = 28,
            eHeadKnockDown = 29,
            eHead3Fl = 30
        }
    }
}
