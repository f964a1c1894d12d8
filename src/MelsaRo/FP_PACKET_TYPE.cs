using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;

namespace MelsaRo
{
    /// <summary>
    /// Sent as the first Int32 of each packet. The values are positional, so new types go at the
    /// end or older peers will misread them.
    /// </summary>
    public enum FP_PACKET_TYPE : int
    {
        GAMESELECT_PACKET = 0,
        FIGHTERSELECT_PACKET,
        READY_TO_PLAY_STATE,
        READY_TO_PLAY_STATE_ACK,
        STARTING_COUNTDOWN,
        GAMESTATECHANGE,
        FIGHTERSTATEUPDATE,
        FIGHTERTAKEHIT,
        PROJECTILE_UPDATE,
        FEINT_ACTIVE,
        SCORE,
        ROUNDSCORE,
    };
}
