/*
 * Holds an arcade run's counters in one mutable struct: ResetStage clears the per-stage round
 * results, and ResetGame clears those plus the run-wide totals and the stage index.
 */
using Microsoft.Xna.Framework;

namespace MelsaRo
{
    /// <summary>
    /// Stores the game's current arcade game state.
    /// </summary>
    public struct ArcadeState
    {
        public int currentStage;
        public int currentRound;
        public int player1Wins;
        public int player2Wins;
        public int player1TotalWins;
        public int player2TotalWins;
        public int score;
        public int roundsFought;
        public int roundCount;
        public int healthTaken;
        public int healthLost;
        public int funkyPoints;
        public int wins;

        /// <summary>
        /// Because this is a struct, calling it on a copy, such as a value read through a property,
        /// resets only that copy.
        /// </summary>
        public void ResetGame()
        {
            ResetStage();
            player1TotalWins = 0;
            player2TotalWins = 0;
            score = 0;
            currentStage = 0;
            healthTaken = 0;
            healthLost = 0;
            funkyPoints = 0;
            wins = 0;
        }

        public void ResetStage()
        {
            currentRound = 0;
            player1Wins = 0;
            player2Wins = 0;
            roundsFought = 0;
            // Unlike the other counters, roundCount is set back to 3 rather than zeroed.
            roundCount = 3;
        }
    }
}
