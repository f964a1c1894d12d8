using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Input;
using MelsaRo;
using Xunit;

/// <summary>
/// Each job of the main menu, reached and played the way a player does it, with the keys of the
/// README.
/// </summary>
public class MenuJobTests
{
    /// <summary>Frames for about this many milliseconds with the keys down.</summary>
    static void Hold(XyFunkyPunch g, int ms, params Keys[] keys)
    {
        // Counts wall time, so the number of frames depends on machine speed.
        var sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
            g.Frame(keys);
    }

    /// <summary>Frames with the keys down until the condition holds, at most ms milliseconds.</summary>
    static bool HoldUntil(XyFunkyPunch g, Func<bool> condition, int ms, params Keys[] keys)
    {
        var sw = Stopwatch.StartNew();
        // The condition is checked before each frame. It returns true with no frame if the
        // condition already holds, and false once ms has passed.
        while (!condition())
        {
            if (sw.ElapsedMilliseconds > ms)
                return false;
            g.Frame(keys);
        }
        return true;
    }

    /// <summary>Main menu item (0 Training .. 7 Exit), chosen with the arrows and Enter.</summary>
    internal static void Choose(XyFunkyPunch g, int item)
    {
        g.ToMainMenu();
        // Steps one item per press toward the target. It never ends if the item cannot be reached.
        while (g.Get<int>("controlMenuItemsCur") != item)
            g.Press(g.Get<int>("controlMenuItemsCur") < item ? Keys.Right : Keys.Left);
        g.Press(Keys.Enter);
    }

    /// <summary>Row n of the training, options or skills menu (they share one cursor).</summary>
    static void Row(XyFunkyPunch g, int n)
    {
        // At most five Down presses, and the row must be reached within them.
        for (int i = 0; i < 5 && g.Get<int>("optionMenuCur") != n; i++)
            g.Press(Keys.Down);
        Assert.Equal(n, g.Get<int>("optionMenuCur"));
    }

    static Fighter P1(XyFunkyPunch g) { return g.Get<Fighter>("player1"); }

    // The keys of each lesson's move, step by step, with the set each step starts (-1: the
    // lesson is a block, done by holding back while the opponent attacks).
    static readonly (Keys[] keys, int set)[][] Lessons =
    {
        new[] { (new[] { Keys.D }, 9) },
        new[] { (new[] { Keys.A }, 10) },
        new[] { (new[] { Keys.F }, 11) },
        new[] { (new[] { Keys.S }, 12) },
        new[] { (new[] { Keys.Down, Keys.D }, 13) },
        new[] { (new[] { Keys.Down, Keys.A }, 14) },
        new[] { (new[] { Keys.Down, Keys.F }, 15) },
        new[] { (new[] { Keys.Down, Keys.S }, 16) },
        new[] { (new[] { Keys.Up }, 3), (new[] { Keys.D }, 17) },
        new[] { (new[] { Keys.Up }, 3), (new[] { Keys.S }, 18) },
        new[] { (new[] { Keys.Left }, -1) },
        new[] { (new[] { Keys.Left, Keys.Down }, -1) },
        new[] { (new[] { Keys.Left }, -1) },
        new[] { (new[] { Keys.Left, Keys.Down }, -1) },
        new[] { (new[] { Keys.A, Keys.S }, 12) },
        new[] { (new[] { Keys.Down, Keys.A, Keys.S }, 16) },
        new[] { (new[] { Keys.Right, Keys.A }, 33) },
        new[] { (new[] { Keys.Right, Keys.S }, 34) },
        new[] { (new[] { Keys.Right, Keys.F, Keys.S }, 35) },
        new[] { (new[] { Keys.W }, 8) },
        new[] { (new[] { Keys.R }, 36) },
        new[] { (new[] { Keys.D }, 9), (new[] { Keys.A }, 10), (new[] { Keys.F }, 11), (new[] { Keys.S }, 12) },
        new[] { (new[] { Keys.Down, Keys.D }, 13), (new[] { Keys.Down, Keys.A }, 14), (new[] { Keys.Down, Keys.F }, 15), (new[] { Keys.Down, Keys.S }, 16) },
        new[] { (new[] { Keys.D }, 9), (new[] { Keys.A }, 10), (new[] { Keys.F }, 11), (new[] { Keys.Right, Keys.A }, 33) },
        new[] { (new[] { Keys.D }, 9), (new[] { Keys.A }, 10), (new[] { Keys.F }, 11), (new[] { Keys.Right, Keys.S }, 34) },
        new[] { (new[] { Keys.D }, 9), (new[] { Keys.A }, 10), (new[] { Keys.F }, 11), (new[] { Keys.Right, Keys.F, Keys.S }, 35) },
    };

    [Fact]
    public void BasicTrainingRunsItsLessonsInOrderToTutorialComplete()
    {
        Driver.Run(g =>
        {
            Choose(g, 0);
            Assert.Equal(XyGameState.eTrainingMenu, g.State());
            Row(g, 0);
            // Two Enters are needed to start the lesson.
            g.Press(Keys.Enter);
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eTrainingBasic, 100000));
            Assert.Equal((int)TutorialMoves.eNbrTutorialMoves, Lessons.Length);
            for (int lesson = 0; lesson < Lessons.Length; lesson++)
            {
                // Lessons come in table order, so the index must equal the tutorial move.
                Assert.Equal((TutorialMoves)lesson, g.Get<TutorialMoves>("curTutorialMove"));
                // Keys are only pressed once the lesson asks for the move.
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") == TutorialCycle.ExecuteMove, 5000), "lesson " + lesson);
                foreach (var step in Lessons[lesson])
                {
                    // A block lesson has no set of its own to wait for.
                    if (step.set < 0)
                        break;
                    Assert.True(HoldUntil(g, () => P1(g).GetCurrentAnim() == step.set, 3000, step.keys), "lesson " + (TutorialMoves)lesson + " set " + step.set);
                }
                // A block lesson keeps holding its first keys until the lesson completes. Other
                // lessons hold nothing.
                Keys[] last = Lessons[lesson][Lessons[lesson].Length - 1].set < 0 ? Lessons[lesson][0].keys : new Keys[0];
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") == TutorialCycle.Completion, 15000, last), "lesson " + (TutorialMoves)lesson);
                // Waits for completion to pass before the next lesson is checked.
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") != TutorialCycle.Completion, 5000));
            }
            Assert.Equal(TutorialMoves.eNbrTutorialMoves, g.Get<TutorialMoves>("curTutorialMove"));
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eTrainingMenu, g.State());
        });
    }

    [Fact]
    public void PracticeIsAFreeFightAgainstTheAIWithTheInputRecorder()
    {
        Driver.Run(g =>
        {
            Choose(g, 0);
            Row(g, 1);
            g.Press(Keys.Enter);
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eTrainingPractice, 100000));
            Assert.True(g.Get<Fighter>("player2").AIControlled);
            Assert.True(HoldUntil(g, () => P1(g).GetCurrentAnim() == 9, 3000, Keys.D));
            // One more frame so the move is recorded as the first combo entry.
            g.Frame();
            Assert.True(g.Get<int>("curComboMove") >= 1);
            Assert.Equal(9, g.Get<int[]>("curCombo")[0]);
            // Enter pauses, Enter resumes, Enter and Esc quit to the title.
            g.Press(Keys.Enter);
            Assert.True(ALLETIX.Alletix.Instance.timings.paused);
            g.Press(Keys.Enter);
            Assert.False(ALLETIX.Alletix.Instance.timings.paused);
            // Pause, then Escape quits, and the pause must be cleared on the way out.
            g.Press(Keys.Enter);
            g.Press(Keys.Escape);
            Assert.False(ALLETIX.Alletix.Instance.timings.paused);
            Assert.True(g.Until(() => g.State() == XyGameState.eCoverDraw, 100000));
        });
    }

    /// <summary>Rounds of the current fight until the state leaves the fight; player one wins
    /// each round when p1Wins, the opponent's health being knocked to nothing.</summary>
    static void FightRound(XyFunkyPunch g, bool p1Wins)
    {
        Assert.True(g.Until(() => g.State() == XyGameState.eArcadePlay, 100000), "no fight: " + g.State());
        // The loser's health is set to zero instead of the round being fought.
        g.Get<Fighter>(p1Wins ? "player2" : "player1").GameStats.health = 0;
        Assert.True(HoldUntil(g, () => g.State() == XyGameState.eArcadePostFight1, 5000));
        Assert.True(HoldUntil(g, () => g.State() != XyGameState.eArcadePostFight1, 12000));
    }

    [Fact]
    public void ArcadeGoesThroughNineStagesToTheScoreAndCredits()
    {
        Driver.Run(g =>
        {
            Choose(g, 1);
            Assert.Equal(XyGameState.eArcadeFighterSelect, g.State());
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eArcadePreStory, 100000));
            g.Press(Keys.Enter);
            var scenes = new System.Collections.Generic.List<XyGameScenes>();
            for (int stage = 0; stage < 9; stage++)
            {
                // Two round wins take a stage.
                for (int round = 0; round < 2; round++)
                {
                    Assert.Equal(stage, g.Get<ArcadeState>("arcadeState").currentStage);
                    FightRound(g, true);
                }
                scenes.Add(g.Get<XyScene1>("mScene").SceneFile);
            }
            // Each of the nine stages has its own scene.
            Assert.Equal(9, new System.Collections.Generic.HashSet<XyGameScenes>(scenes).Count);
            Assert.Equal(XyGameState.eArcadeEndStory, g.State());
            // Total wins count stages, not rounds: 9, not 18.
            Assert.Equal(9, g.Get<ArcadeState>("arcadeState").player1TotalWins);
            int score = g.Get<ArcadeState>("arcadeState").score;
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eArcadeDisplayScore, g.State());
            g.Press(Keys.Enter);
            // The score screen multiplies the score by the difficulty.
            Assert.Contains(score * g.Get<int>("_Difficulty"), g.Get<object>("saveData").Get<int[]>("arcadeHighScores"));
            Assert.Equal(XyGameState.eArcadeCredits, g.State());
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eCoverDraw, 100000));
        });
    }

    [Fact]
    public void VersusPlaysAMatchToItsEndAndCountsTheWins()
    {
        Driver.Run(g =>
        {
            Choose(g, 2);
            Assert.Equal(XyGameState.eVersusFighterSelect, g.State());
            // The keyboard is both pads: the arrows move both cursors (player two's from Roddric
            // to Vincent, one of the two trial fighters) and one Enter picks for both players.
            for (int i = 0; i < 4; i++)
                g.Press(Keys.Left);
            g.Press(Keys.Enter);
            Assert.True(g.Get<bool>("fighter1Selected") && g.Get<bool>("fighter2Selected"));
            // Right then Enter picks scene 1 for the fight.
            g.Press(Keys.Right);
            g.Press(Keys.Enter);
            Assert.Equal(1, g.Get<int>("versusSceneSelect"));
            FightRound(g, true);
            Assert.Equal(1, g.Get<ArcadeState>("arcadeState").player1Wins);
            // After a split round the match goes on in the same scene. The third round decides it,
            // and totals count matches (1 to 0).
            FightRound(g, false);
            Assert.Equal(1, g.Get<ArcadeState>("arcadeState").player2Wins);
            Assert.Equal((XyGameScenes)1, g.Get<XyScene1>("mScene").SceneFile);
            FightRound(g, true);
            Assert.Equal(XyGameState.eVersusFighterSelect, g.State());
            Assert.Equal(1, g.Get<ArcadeState>("arcadeState").player1TotalWins);
            Assert.Equal(0, g.Get<ArcadeState>("arcadeState").player2TotalWins);
            g.Press(Keys.Escape);
            Assert.Equal(XyGameState.eMainMenu, g.State());
        });
    }

    [Fact]
    public void SurvivalCarriesHealthFromFightToFightSavesTheStreakAndEarnsABelt()
    {
        Driver.Run(g =>
        {
            // Davis's belt takes three survival wins at difficulty 3 or more.
            Choose(g, 6);
            // Row 2 is the difficulty. Three Right presses raise it, capped at 10.
            Row(g, 2);
            for (int i = 0; i < 3; i++)
                g.Press(Keys.Right);
            Assert.True(g.Get<int>("_Difficulty") >= 3);
            g.Press(Keys.Escape);
            Choose(g, 3);
            Assert.Equal(XyGameState.eArcadeFighterSelect, g.State());
            g.Press(Keys.Enter);
            // The pre-story screen may or may not come first.
            Assert.True(g.Until(() => g.State() == XyGameState.eArcadePlay || g.State() == XyGameState.eArcadePreStory, 100000));
            if (g.State() == XyGameState.eArcadePreStory)
                g.Press(Keys.Enter);
            for (int streak = 1; streak <= 3; streak++)
            {
                Assert.True(g.Until(() => g.State() == XyGameState.eArcadePlay, 100000));
                // Health set to 50 becomes 60 at the next fight, so health carries over with 10
                // added.
                P1(g).GameStats.health = 50;
                FightRound(g, true);
                Assert.Equal(streak, g.Get<ArcadeState>("arcadeState").player1TotalWins);
                Assert.True(g.Until(() => g.State() == XyGameState.eArcadePlay, 100000));
                Assert.Equal(60, P1(g).GameStats.health, 1);
            }
            // The belt is in the save written when it was earned.
            using (var r = new System.IO.BinaryReader(System.IO.File.OpenRead(SaveFile())))
            {
                // The save begins with 20 four-byte score ints and then one belt byte per fighter,
                // so Davis's byte sits at offset 80 plus his index.
                r.ReadBytes(4 * 20 + (int)XyGameFighters.Davis);
                Assert.True(r.ReadBoolean());
            }
            // Losing the fourth fight ends the run with a streak of 3.
            FightRound(g, false);
            Assert.Equal(XyGameState.eSurvivalScoreDisplay, g.State());
            Assert.Contains(3, g.Get<object>("saveData").Get<int[]>("survivalHighScores"));
            Assert.True(g.Get<object>("saveData").Get<bool[]>("tasks")[(int)XyGameFighters.Davis]);
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eArcadeFighterSelect, g.State());
            g.Press(Keys.Escape);
            Assert.Equal(XyGameState.eMainMenu, g.State());
        });
    }

    [Fact]
    public void SkillsAndScoresShowTheTablesAndTheBelts()
    {
        Driver.Run(g =>
        {
            Choose(g, 5);
            Assert.Equal(XyGameState.eSkillsAndScores, g.State());
            Row(g, 0);
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eDrawScores, g.State());
            g.Press(Keys.Escape);
            Assert.Equal(XyGameState.eSkillsAndScores, g.State());
            Row(g, 1);
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eDrawSkills, g.State());
            // Twelve belts, one task flag each, which matches the 12 bytes skipped in the save.
            Assert.Equal(12, g.Get<object>("saveData").Get<bool[]>("tasks").Length);
            g.Press(Keys.Escape);
            g.Press(Keys.Escape);
            Assert.Equal(XyGameState.eMainMenu, g.State());
        });
    }

    static string SaveFile()
    {
        return System.IO.Path.Combine(Driver.SaveRoot, "FunkyPunchXL", "GameData.sav");
    }

    [Fact]
    public void OptionsAreSavedOnLeavingAndReadBackAtTheNextStartAndClearSavesWipesTheScores()
    {
        Driver.Run(g =>
        {
            Choose(g, 6);
            Assert.Equal(XyGameState.eOptionsEdit, g.State());
            var audio = ALLETIX.Alletix.Instance.Audio;
            // Values taken before the edits that follow.
            int music = audio.musicVolume, sfx = audio.sfxVolume, difficulty = g.Get<int>("_Difficulty");
            Row(g, 0);
            // Left lowers the music by 10, floored at 0. Row 1 does the same for effects, and
            // Right on row 2 raises difficulty by 1, up to 10. For example, music 100 becomes 90.
            g.Press(Keys.Left);
            Row(g, 1);
            g.Press(Keys.Left);
            Row(g, 2);
            g.Press(Keys.Right);
            Assert.Equal(Math.Max(0, music - 10), audio.musicVolume);
            // Leaving the options menu writes the save.
            g.Press(Keys.Escape);
            Assert.Equal(XyGameState.eMainMenu, g.State());
            using (var r = new System.IO.BinaryReader(System.IO.File.OpenRead(SaveFile())))
            {
                // Skips the 20 score ints and 12 belt bytes. Music, effects and difficulty follow
                // in that order.
                r.ReadBytes(4 * 20 + 12);
                Assert.Equal(Math.Max(0, music - 10), r.ReadInt32());
                Assert.Equal(Math.Max(0, sfx - 10), r.ReadInt32());
                Assert.Equal(Math.Min(10, difficulty + 1), r.ReadInt32());
            }
            // The next start: the game asks for its saved data as LoadContent does.
            audio.musicVolume = 100;
            // Both values are spoiled first, so only the load can restore them.
            g.Set("_Difficulty", 1);
            g.Set("GameLoadRequested", true);
            g.Frame();
            Assert.Equal(Math.Max(0, music - 10), audio.musicVolume);
            Assert.Equal(Math.Min(10, difficulty + 1), g.Get<int>("_Difficulty"));

            // Set only in memory; Clear Saves must zero it and rewrite the file.
            g.Get<object>("saveData").Get<int[]>("arcadeHighScores")[0] = 1234;
            Choose(g, 6);
            Row(g, 3);
            g.Press(Keys.Enter);
            Assert.Equal(0, g.Get<object>("saveData").Get<int[]>("arcadeHighScores")[0]);
            using (var r = new System.IO.BinaryReader(System.IO.File.OpenRead(SaveFile())))
                Assert.Equal(0, r.ReadInt32());
            g.Press(Keys.Escape);
        });
    }

    [Fact]
    public void TheFightTakesMovesFromTheKeysSpecialsEnergyTheDanceAndHits()
    {
        Driver.Run(g =>
        {
            Choose(g, 0);
            Row(g, 1);
            g.Press(Keys.Enter);
            // Right moves player one's pick to Vincent.
            g.Press(Keys.Right);
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eTrainingPractice, 100000));
            Fighter p1 = P1(g), p2 = g.Get<Fighter>("player2");
            Assert.Equal((int)XyGameFighters.Vincent, p1.Style);

            // A special costs energy and launches Vincent's projectile.
            float energy = p1.GameStats.energy;
            // Set 34 is Vincent's special. Its cost is read before the move.
            float cost = p1.animContainer.animSets[34].energyCost;
            Assert.True(HoldUntil(g, () => p1.GetCurrentAnim() == 34, 3000, Keys.Right, Keys.S));
            Assert.Equal(energy - cost, p1.GameStats.energy, 1);
            // (An opponent's hit can cut the move short; then it is made again.)
            Assert.True(HoldUntil(g, () =>
            {
                // Re-presses only while nothing has been emitted and the move is not running.
                if (p1.nbrProjectileEmitted == 0 && p1.GetCurrentAnim() != 34)
                    g.Frame(Keys.Right, Keys.S);
                return p1.nbrProjectileEmitted > 0;
            }, 8000));

            // The dance recharges energy.
            // The dance (R2) takes a fresh press.
            Assert.True(HoldUntil(g, () => { g.Press(Keys.R); return p1.GetCurrentAnim() == 36; }, 5000));
            float before = p1.GameStats.energy;
            // Holding no keys for 300 ms must raise energy while the dance plays.
            Hold(g, 300);
            Assert.True(p1.GameStats.energy > before);

            // Close in and punch until the opponent has lost health.
            Assert.True(HoldUntil(g, () => Math.Abs(p1.posOrient.position.X - p2.posOrient.position.X) < 4.5f, 10000, Keys.Right));
            // Any health below 100 shows that a hit landed.
            Assert.True(HoldUntil(g, () => p2.GameStats.health < 100, 20000, Keys.D), "no hit landed");
        });
    }
}

/// <summary>Quitting ends the one game of the test process, so it runs last.</summary>
[Collection("~ quit")]
public class QuitTests
{
    [Fact]
    public void ExitShowsThePurchaseScreenInTrialAndQuitsWithTrialOff()
    {
        Driver.Run(g =>
        {
            // The test relies on trial mode.
            Assert.True(Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode);
            MenuJobTests.Choose(g, 7);
            Assert.Equal(XyGameState.eTrialExit, g.State());
            int shown = Microsoft.Xna.Framework.GamerServices.Guide.MarketplaceShown;
            // D on the trial exit screen shows the marketplace once and returns to the main menu.
            g.Press(Keys.D);
            Assert.Equal(shown + 1, Microsoft.Xna.Framework.GamerServices.Guide.MarketplaceShown);
            Assert.Equal(XyGameState.eMainMenu, g.State());
            MenuJobTests.Choose(g, 4);
            // Item 4 also shows the marketplace and stays on the main menu.
            Assert.Equal(shown + 2, Microsoft.Xna.Framework.GamerServices.Guide.MarketplaceShown);
            Assert.Equal(XyGameState.eMainMenu, g.State());
            MenuJobTests.Choose(g, 7);
            bool exiting = false;
            g.Exiting += (s, e) => exiting = true;
            // A on the trial exit screen quits the game and raises Exiting.
            g.Press(Keys.A);
            Assert.True(exiting);
        });
    }
}
