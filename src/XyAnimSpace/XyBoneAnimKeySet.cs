/*
 * Describes one animation set. It holds per-bone frame keys along with playback speed, chaining
 * (nextAnimSet, interrupts), motion, hit data, invincibility and slow-time settings.
 * XyAnimContainer reads these fields while it steps through the frames. Helpers copy frame 1 into
 * frame 0, append a second copy of all frames, and classify attack types.
 */
using Microsoft.Xna.Framework;

namespace XyAnimSpace
{
    public class XyBoneAnimKeySet
    {
        public string name = null;
        public int nbrFrames = 0;
        public int nbrBones = 0;
        public float energyCost = 0.0f;
        /// <summary>
        /// Multiplies playback speed in XyAnimContainer.Update on top of the caller's modifier, so
        /// 2.0 plays the set twice as fast.
        /// </summary>
        public float timeModifier = 1.0f;
        public Vector3 motionVector = new Vector3(0.0f, 0.0f, 0.0f);
        public float motionVectorStart = 0.0f;
        public float motionVectorTimeEnd = 1000.0f;
        public int frameStart = 0;
        public bool looping = false;
        public bool checkColl = true;
        /// <summary>
        /// The set XyAnimContainer switches to when this set is not looping and has finished.
        /// </summary>
        public int nextAnimSet = 0;
        public bool allowSetFacing = false;
        public float endTimeDelay = 0.0f;
        public string sound = null;
        public bool posFollowBase = false;
        /// <summary>
        /// When true, bone 1's position is taken from the set at index posAnim, at this set's own
        /// posAnimTime, instead of from this set's frames.
        /// </summary>
        public bool usePosAnim = false;
        public float posAnimTime = 0.0f;
        public int posAnim = 0;
        public int posAnimInterrupts = 0;
        public bool useBaseKeys = false;
        public XyAnimType animType = XyAnimType.eIdle;
        public XyAnimStandingState standingState = XyAnimStandingState.eNormal;
        public XyHitData hitData;
        public bool slowTimeOnHit = false;
        public bool setSlowTimeAtStart = false;

        public bool UseAttackTrailOffset = true;

        public float invincibleStart = 1000.0f;
        public float invincibleEnd = 1000.0f;

        public XyAnimBlend interrupts = new XyAnimBlend();

        public XyBoneAnimFrame[] frames = null;
        public XyBoneAnimFrame currentFrame;

        public float slowTime = 0.3f;
        public float slowTimeModifier = 0.1f;
        public float slowTimeLength = 0.5f;
  
        public XyBoneAnimKeySet()
        {
            this.timeModifier = 1.0f;
        }

        /// <summary>
        /// Needs at least two frames and keys arrays holding nbrBones entries.
        /// </summary>
        public virtual void AnimFix()
        {
            for (int i = 0; i < nbrBones; i++)
            {
                frames[0].keys[i] = frames[1].keys[i];
            }
        }

        public void DoubleFrames()
        {
            // Appends a second pass of the frames: 3 frames become 6, with frames 3 to 5 taken
            // from frames 0 to 2, so the set plays through twice.
            int nbrNewFrames = nbrFrames * 2;
            XyBoneAnimFrame[] tempFrames = new XyBoneAnimFrame[nbrNewFrames];
            for (int i = 0; i < nbrNewFrames; i++)
            {
                tempFrames[i].keys = new XyBoneAnimKey[nbrBones];
                for (int j = 0; j < nbrBones; j++)
                {
                    if (i < nbrFrames)
                    {
                        tempFrames[i].keys[j] = frames[i].keys[j];
                    }
                    else
                    {
                        tempFrames[i].keys[j] = frames[i - nbrFrames].keys[j];
                    }
                }
            }

            frames = tempFrames;
            nbrFrames = nbrNewFrames;
        }

        public bool IsAttack()
        {
            // Only the high, air and low attack types count. Every other animType returns false.
            if (this.animType == XyAnimType.eAttackHigh || this.animType == XyAnimType.eAttackAir || this.animType == XyAnimType.eAttackLow)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// The sets a move may be cancelled into: the first nbrInterruptAnims entries of
    /// interrupAnims, from time interruptStart on.
    /// </summary>
    public class XyAnimBlend
    {
        public int nbrInterruptAnims;
        public float interruptStart;
        public int[] interrupAnims = new int[10];
    }
}
