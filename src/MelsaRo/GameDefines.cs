#region File Description
//===============================================================================
// GameDefines.cs
//
// General constants and defines for the game.
//===============================================================================
#endregion

#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

#endregion

namespace MelsaRo
{
    /// <summary>
    /// A starts at 0 and each button follows in order, so a button can index an array of NbrButtons
    /// entries directly.
    /// </summary>
    public enum XyButtons
    {
        A = 0,
        B,
        X,
        Y,
        R1,
        R2,
        L1,
        L2,
        Up,
        Down,
        Left,
        Right,
        /// <summary>
        /// Equals the number of buttons before it (12). It is a count, not a button.
        /// </summary>
        NbrButtons
    }

    /// <summary>
    /// Values are implicit and start at 0, so both peers in an online match read the same number as
    /// the same message only if this order matches. Add new kinds at the end so existing values do
    /// not shift.
    /// </summary>
    public enum FP_PACKET_TYPE
    {
        eFP_PLAYER_READY = 0,           // Players ready
        eFP_LATENCY_CHECK,

        eFP_GAME_STATE_CHANGE,          // Send when player ready and when game started
        eFP_FIGHTER_SELECT_CHANGE,
        eFP_FIGHTER_STATE_CHANGE,       // Every network frame - Used to update the fighter on the other screen - allows the different frames to sync.
        eFP_OPPONENT_FIGHTER_STATE_CHANGE , // This is sent after hit detection to update the opponenet state.
        eFP_GAME_TIME_STATE,            // send every 1/4 second or so to keep the clocks in sync

        eFP_GAME_FIGHTER_HIT,           // Client detected a hit
        eFP_GAME_FIGHTER_BODY_COLLISION, // Client detected a body collision
        eFP_GAME_SYNC,                   // Client sync's
        eFP_UPDATE_SPECIAL      // Special Attack Update - States are all the same - so I want to just pass this animiation index only instead of all the fighter information
    }

    public enum XyAnimSets
    {
        eDance = 36
    }

    public enum fighterAnim
    {
        eDeath = 32
    }

    public enum menuIconsAnim
    {
        ePlayer1 = 2
    }

    /// <summary>
    /// eNormal is a fighter at rest in its idle set.
    /// </summary>
    public static class XyAnimSetType
    {
        public const XyAnimSpace.XyAnimType eNormal = XyAnimSpace.XyAnimType.eIdle;
    }

    public enum XyControlMenu {
        eTraining = 0,
        eArcade,
        eVersus,
        eSurvival,
        eOnline,
        eSkillsAndScores,
        eOptions,
        eExit,
        /// <summary>
        /// Equals the number of menu entries (8). Insert new entries above it to keep the count
        /// right.
        /// </summary>
        eNbrItems
    }

    /// <summary>
    /// Values are implicit from 0, so inserting a state in the middle renumbers every state after
    /// it.
    /// </summary>
    public enum XyGameState
    {
        eLoadShaders = 0,
        eGameSplashLoad,
        eGameSplashDraw,
        eCompanySplashLoad,
        eCompanySplashDraw,
        eGame1Load,
        eCoverDraw,
        eMainMenu,
        eOptionsEdit,
        eSkillsAndScores,
        eDrawSkills,
        eDrawScores,
        eTrainingMenu,
        eTrainingBasic,
        eTrainingPractice,
        eTrainingFighterSelect,
        eArcadeFighterSelect,
        eVersusFighterSelect,
        eSurvivalScoreDisplay,
        eOnlineJoinCreate,
        eOnlineShowStats,
        eOnlineConnectionLost,
        eOnlineShowPlayers,
        eOnlineFighterSelect,
        eOnlineLoad1,
        eOnlineLoad2,
        eOnlineLoad3,
        eOnlinePreFight1,
        eOnlinePreFight2,
        eOnlinePlay,
        eOnlinePostFight1,
        eOnlinePostFightOver,
        eOnlineNewGame,
        eArcadePreStory,
        eArcadeLoad,
        eArcadeLoad2,
        eArcadePreFight1,
        eArcadePreFight2,
        eArcadePlay,
        eArcadePostFight1,
        eAracedPostFightOver,
        eArcadeEndStory,
        eArcadeDisplayScore,
        eArcadeCredits,
        eTrialExit
    }

    public enum XyGameType
    {
        eArcade = 0,
        eVersus,
        eAIDemo,
        eOnline,
        ePractice,
        eTutorial,
        eSurvival
    };

    public enum XyGameScenes
    {
        Oakdale = 0,
        CityCenter,
        Ellenwood,
        Cinema6,
        BallCourt,
        CityPark,
        Slabtown,
        GoldenGate,
        PurpleMountain,
        /// <summary>
        /// Equals the number of stages (9). A stage index runs from 0 to NbrScenes - 1.
        /// </summary>
        NbrScenes
    }

    public enum XyGameFighters
    {
        Davis = 0,
        Vincent,
        Carla,
        Darius,
        Roddric,
        Lee,
        Darlene,
        Jack,
        Julisa,
        Max,
        Mad,
        Klyde,
        /// <summary>
        /// Equals the number of fighters (12). A fighter index runs from 0 to NbrFighters - 1.
        /// </summary>
        NbrFighters
    }

    // List of different moves to display so that they
    // can be selected for training.
    public enum XyMoves
    {
        // Basic
        IdleStanding = 0,
        IdleCrouching,
        Run,
        JumpUp,
        JumpForward,
        JumpBackward,
        StepForward,
        StepBackward,
        GroundRoll,
        
        // Attacking
        HighQuickAttack1,
        HighQuickAttack2,
        HighHardAttack1,
        HighHardAttack2,
        
        LowQuickAttack1,
        LowQuickAttack2,
        LowHardAttack1,
        LowHardAttack2,
        
        AirQuickAttack1,
        AirQuickAttack2,
        
        // Blocking
        BlockHighLight,
        BlockHighHard,
        BlockHighHold,
        
        BlockLowLight,
        BlockLowHard,
        BlockLowHold,
        
        // Hit Reactions
        HitHighLight,
        HitHighHard,

        HitLowLight,
        HitLowHard,

        HitFlyBack,
        HitFlyUp,

        Getup_FromFaceUp,
        KO,

        // Special Attacks
        Special1,
        Special2,
        Super1,

        Dance1,

        /// <summary>
        /// NbrActions sits before the combos and block breakers, so it counts only the single
        /// actions. Every entry after it has a value at or above NbrActions and falls outside
        /// anything sized by it.
        /// </summary>
        NbrActions,

        // Combos
        HighKickPunchCombo,
        LowKickPunchCombo,
        Special1Combo,
        Special2Combo,
        SuperCombo,

        BlockBreaker1,
        BlockBreaker2,
    }

    /// <summary>
    /// eStanding is 0, so a default value of this type is standing with no block.
    /// </summary>
    public enum blockState
    {
        eStanding = 0,
        eCrouching,
        eBlockStand,
        eBlockCrouching
    }

    enum XyTrainingTasks
    {
        eAttack1    =   0,
        eAttack2,
        eAttackCombo1,
        eAttackCombo2,
        eJump,
        eAirQuickAttack1,
        eAirQuickAttack2,
        eJumpKick,
        eBlock,
        eEvade,
        eGroundRoll,
        eSpecialAttack1,
        eSpecialAttack2,
        eSuperAttack,
        eDanceRecharge,
        eSweepKick,
        eGaurdBreaker,
        /// <summary>
        /// Equals the number of basic tasks (17). Keep new tasks above it.
        /// </summary>
        eNbrBasicTasks
    }

    public enum TutorialMoves
    {
        eStandingQuickAttack1,
        eStandingQuickAttack2,
        eStandingHardAttack1,
        eStandingHardAttack2,

        eCrouchingQuickAttack1,
        eCrouchingQuickAttack2,
        eCrouchingHardAttack1,
        eCrouchingHardAttack2,

        eAirAttack1,
        eAirAttack2,

        eBlockHigh,
        eBlockLow,
        eBlockHigh2,
        eBlockLow2,
       
        eBlockBreaker1,
        eBlockBreaker2,

        eSpecial1,
        eSpecial2,

        eSuper1,

        eShadowEvade,
        eFunkRecharge,

        // Combo moves
        eStandingCombo,
        eCrouchingCombo,
        eStandingSpecialCombo,
        eStandingCrouchinCombo,
        eSuperCombo,

        /// <summary>
        /// Unlike XyMoves, this count sits after the combo entries, so it includes them (26 in
        /// all).
        /// </summary>
        eNbrTutorialMoves,
    }

    /// <summary>
    /// Description is 0, so a default value of this type starts a tutorial step at its first phase.
    /// </summary>
    public enum TutorialCycle
    {
        Description,
        ExecuteMove,
        Completion
    }
}
