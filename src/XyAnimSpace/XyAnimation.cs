using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

using ALLETIX;

namespace XyAnimSpace
{
    public enum XyAnimStandingState : int
    {
        eStanding,
        eCrouching,
        eAir,
    }

    public enum XyAnimType : int
    {
        eIdle,
        eJump,
        eMotion,
        eHit,
        eDance,
        eBlock,
        eAttackHigh,
        eAttackLow,
        eAttackAir,
    }

    /// <summary>
    /// One animation key for a bone; pos and scale are meaningful only when hasPos or hasScale is
    /// set, while rot is always used.
    /// </summary>
    public struct XyBoneAnimKey
    {
        public Quaternion rot;
        public Vector3 pos;
        public Vector3 scale;
        public bool hasPos;
        public bool hasScale;
    }
}
