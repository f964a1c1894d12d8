using System;
using System.Threading;
using ALLETIX;
using GalriTia;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

public class InputAndTimingTests
{
    /// <summary>
    /// One input frame with exactly these keys down.
    /// </summary>
    static void Hold(XyInputState input, params Keys[] keys)
    {
        Driver.SetKeys(keys);
        input.Update();
    }

    [Fact]
    public void APressCountsOnceUnlessRepeatIsAllowedOnEveryPad()
    {
        Driver.Run(g =>
        {
            var input = new XyInputState();
            // An empty frame first, so the next frame counts as a fresh press.
            Hold(input);
            Hold(input, Keys.Enter, Keys.A);
            Assert.True(input.IsMenuSelect(PlayerIndex.One));
            // The keyboard counts for every pad, from One to Four.
            Assert.True(input.IsMenuSelect(PlayerIndex.Four));
            Assert.True(input.IsB1Pressed(PlayerIndex.Two, false));
            // A key held over a second frame is no new press, unless repeat is allowed.
            Hold(input, Keys.Enter, Keys.A);
            Assert.False(input.IsMenuSelect(PlayerIndex.One));
            Assert.False(input.IsB1Pressed(PlayerIndex.Two, false));
            Assert.True(input.IsMenuSelect(PlayerIndex.One, true));
            // Released keys count for nothing, even with repeat allowed.
            Hold(input);
            Assert.False(input.IsMenuSelect(PlayerIndex.One, true));
        });
    }

    static void Step(double seconds)
    {
        Alletix.Instance.gameTime = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        Alletix.Instance.UpdateFPS(null);
    }

    [Fact]
    public void FrameTimeIsScaledToThirtyHertzFramesAndSlowedInSlowTime()
    {
        Driver.Run(g =>
        {
            Alletix a = Alletix.Instance;
            a.timings.paused = false;
            a.timings.preSlowTime = false;
            a.timings.isSlowTime = false;
            a.diagnostics.total = 0;
            // 1/60 s is half of a 30 Hz frame, so the delta is 0.5 times the speed modifier.
            Step(1.0 / 60.0);
            Assert.Equal(0.5f * a.gameSpeedModifier, a.timings.actualDelta, 3);

            a.SetSlowTime(10.0f, 0.25f);
            // While slow time is on, a second call keeps the first factor. The delta is 0.25 × 0.5
            // = 0.125 times the modifier.
            a.SetSlowTime(10.0f, 0.9f);
            Step(1.0 / 60.0);
            Assert.Equal(0.25f * 0.5f * a.gameSpeedModifier, a.timings.actualDelta, 3);
            a.timings.isSlowTime = false;

            a.timings.slowTimeModifier = 0.1f;
            a.SetPreSlowTime(0.001f, 0.5f);
            // The second call does not replace the 1 ms pre-slow time. The 20 ms sleep outlasts
            // it, so the next step turns pre-slow into slow time.
            a.SetPreSlowTime(10.0f, 0.2f);
            Thread.Sleep(20);
            Step(1.0 / 60.0);
            Assert.False(a.timings.preSlowTime);
            Assert.True(a.timings.isSlowTime);
            a.timings.isSlowTime = false;
        });
    }
}
