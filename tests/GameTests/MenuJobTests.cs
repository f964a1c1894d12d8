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
        var sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < ms)
            g.Frame(keys);
    }

    /// <summary>Frames with the keys down until the condition holds, at most ms milliseconds.</summary>
    static bool HoldUntil(XyFunkyPunch g, Func<bool> condition, int ms, params Keys[] keys)
    {
        var sw = Stopwatch.StartNew();
        while (!condition())
        {
            if (sw.ElapsedMilliseconds > ms)
                return false;
            g.Frame(keys);
        }
        return true;
    }

    /// <summary>Main menu item (0 Training .. 7 Exit), chosen with the arrows and Enter.</summary>
    static void Choose(XyFunkyPunch g, int item)
    {
        g.ToMainMenu();
        while (g.Get<int>("controlMenuItemsCur") != item)
            g.Press(g.Get<int>("controlMenuItemsCur") < item ? Keys.Right : Keys.Left);
        g.Press(Keys.Enter);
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
            g.Press(Keys.Enter);
            g.Press(Keys.Enter);
            Assert.True(g.Until(() => g.State() == XyGameState.eTrainingBasic, 100000));
            Assert.Equal((int)TutorialMoves.eNbrTutorialMoves, Lessons.Length);
            for (int lesson = 0; lesson < Lessons.Length; lesson++)
            {
                Assert.Equal((TutorialMoves)lesson, g.Get<TutorialMoves>("curTutorialMove"));
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") == TutorialCycle.ExecuteMove, 5000), "lesson " + lesson);
                foreach (var step in Lessons[lesson])
                {
                    if (step.set < 0)
                        break;
                    Assert.True(HoldUntil(g, () => P1(g).GetCurrentAnim() == step.set, 3000, step.keys), "lesson " + (TutorialMoves)lesson + " set " + step.set);
                }
                Keys[] last = Lessons[lesson][Lessons[lesson].Length - 1].set < 0 ? Lessons[lesson][0].keys : new Keys[0];
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") == TutorialCycle.Completion, 15000, last), "lesson " + (TutorialMoves)lesson);
                Assert.True(HoldUntil(g, () => g.Get<TutorialCycle>("curTutorialCycle") != TutorialCycle.Completion, 5000));
            }
            Assert.Equal(TutorialMoves.eNbrTutorialMoves, g.Get<TutorialMoves>("curTutorialMove"));
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eTrainingMenu, g.State());
        });
    }
}
