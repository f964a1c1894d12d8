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
        eNormal = eStanding,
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
        eNULL = eIdle,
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

    public struct XyBoneAnimFrame
    {
        public XyBoneAnimKey[] keys;
    }

    /// <summary>
    /// How a hit of this set lands: the result set the defender plays, blocked or not, standing,
    /// crouching or in the air; the damage; the attacking bones and the time window they hit in;
    /// and how often one attack may hit.
    /// </summary>
    public struct XyHitData
    {
        public int ResultUnBlockedStanding;
        public int ResultBlockedStanding;
        public int ResultUnBlockedCrouching;
        public int ResultBlockedCrouching;
        public int ResultUnBlockedAir;
        public float DamageBlocked;
        public float DamageUnBlocked;
        public int AttackPart1;
        public int AttackPart2;
        public float AttackStart;
        public float AttackEnd;
        public bool AttackScale;
        public Vector3 HitVector;
        public int MaxHits;
        public int NbrHits;
        public float LastHitTime;
        public float HitDelay;
        public bool inPowerBreaker;

        /// <summary>
        /// No attacking bone, one hit per attack, a window open from the start.
        /// </summary>
        public void Init()
        {
            AttackPart1 = -1;
            AttackPart2 = -1;
            AttackStart = 0.0f;
            AttackEnd = 1000.0f;
            MaxHits = 1;
            HitDelay = 0.0f;
            HitVector = Vector3.Zero;
        }

        /// <summary>
        /// Clears the hits counted for the attack, so that it can land again.
        /// </summary>
        public void Reset()
        {
            NbrHits = 0;
            LastHitTime = 0.0f;
            inPowerBreaker = false;
        }
    }
}
