using Microsoft.Xna.Framework.Input;
using MelsaRo;
using Xunit;

public class GameStartTests
{
    [Fact]
    public void StartsThroughTheSplashesToTheTitleAndEnterOpensTheMainMenu()
    {
        Driver.Run(g =>
        {
            var seen = new System.Collections.Generic.List<XyGameState>();
            // Records every state passed through, for at most 600 steps, until the title screen.
            Assert.True(g.Until(() => { if (!seen.Contains(g.State())) seen.Add(g.State()); return g.State() == XyGameState.eCoverDraw; }, 600));
            Assert.Contains(XyGameState.eCompanySplashDraw, seen);
            Assert.Contains(XyGameState.eGameSplashDraw, seen);
            g.Press(Keys.Enter);
            Assert.Equal(XyGameState.eMainMenu, g.State());
        });
    }
}
