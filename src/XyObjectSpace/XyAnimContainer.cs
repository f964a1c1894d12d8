/*
 * Plays an object's current animation set and blends frames into currentFrame. Update handles the
 * end of a set, either holding the last frame, waiting out endTimeDelay, looping, or chaining to
 * nextAnimSet or the KO set. It also applies the power-breaker slowdown, calls interpFrame, and
 * then advances time by the frame delta times the caller, set and object speed factors. Sets with
 * usePosAnim take bone 1's position from another set running on its own clock, and switch sets
 * when either clock runs out. IsInTransition and UpdateTransition track transTime and previousSet.
 */
using Microsoft.Xna.Framework;
using ALLETIX;

namespace XyObjectSpace
{
    public class XyAnimContainer
    {
        private const float transAnimTime = 15.0f;

        public const int MaxNbrAnimSets = 100;
        public XyAnimSpace.XyBoneAnimKeySet[] animSets = new XyAnimSpace.XyBoneAnimKeySet[MaxNbrAnimSets];
        public string[] animSetNames = new string[MaxNbrAnimSets];

        public XyAnimSpace.XyBoneAnimFrame currentFrame;
  
        public XyAnimSpace.XyBoneAnimFrame transFrame;
        public float transTime;
 
        public float time;
        public float endDelay;

        public int currentSet;
        public int previousSet;
        #region Player specific data 
        public bool alive = true;
        public float timeSinceGotUp = 1000.0f;
        #endregion

        public bool IsInTransition()
        {
            // Returns true only when the set has not changed since previousSet and transTime has
            // reached transAnimTime.
            if (currentSet != previousSet) return false;
            if (transTime < transAnimTime) return false;
            return true;
        }

        public void UpdateTransition()
        {
            if (!IsInTransition())
            {
                // Outside a transition, the timer restarts and previousSet catches up to
                // currentSet.
                transTime = 0.0f;
                previousSet = currentSet;
                return;
            }

            if (transFrame.keys == null)
            {
                // Keys are sized by set 0's bone count.
                transFrame.keys = new XyAnimSpace.XyBoneAnimKey[animSets[0].nbrBones];
            }
        }


        public XyAnimSpace.XyBoneAnimFrame Update(XyObject obj, bool WhenDoneGotToIdle, float timeModifier, ref bool newFrameSet, bool updateMovement)
        {
            // Set to true only when this call switches or restarts the set.
            newFrameSet = false;

            if (animSets[currentSet].usePosAnim)
            {
                if (updateMovement)
                {
                    // The position clock advances at the posAnim set's own timeModifier, not the
                    // current set's.
                    animSets[currentSet].posAnimTime += Alletix.Instance.timings.actualDelta * timeModifier * animSets[animSets[currentSet].posAnim].timeModifier;
                }

                // Once the position clock passes the last frame of the posAnim set (above 9 for 10
                // frames), the set chains to nextAnimSet. The early return skips the time advance
                // for this call.
                if (animSets[currentSet].posAnimTime > ((float)animSets[animSets[currentSet].posAnim].nbrFrames - 1.0f))
                {
                    currentSet = animSets[currentSet].nextAnimSet;
                    time = 0.0f;
                    obj.inPowerBreaker = false;
                    newFrameSet = true;
                    interpFrame();
                    return currentFrame;
                }

                // When the current set's own frames run out, playback moves into the posAnim set
                // itself, resuming at the position clock's time.
                if (time > ((float)animSets[currentSet].nbrFrames - 1.0f))
                {
                    time = animSets[currentSet].posAnimTime;
                    currentSet = animSets[currentSet].posAnim;
                    obj.inPowerBreaker = false;
                    newFrameSet = true;
                    interpFrame();
                    return currentFrame;
                }
            }
            else
            {
                // An airborne hit object sinks by one frame delta per update and is clamped at
                // ground level 0.
                if (updateMovement && obj.posOrient.position.Y > 0.1f && obj.GetCurrentSet().animType == XyAnimSpace.XyAnimType.eHit)
                {
                    obj.posOrient.position.Y -= Alletix.Instance.timings.actualDelta;
                
                    if (obj.posOrient.position.Y < 0.0f)
                    {
                        obj.posOrient.position.Y = 0.0f;
                    }
                }

                if (time > ((float)animSets[currentSet].nbrFrames - 1.0f))
                {
                    // While a hit object is still in the air, it holds on the last frame until it
                    // lands.
                    if (obj.posOrient.position.Y > 0.1f && obj.GetCurrentSet().animType == XyAnimSpace.XyAnimType.eHit)
                    {
                                  
                        time = animSets[currentSet].nbrFrames - 1.0f;
                    }
                    else
                    {
                        // The last frame is held while endDelay grows, until it reaches the set's
                        // endTimeDelay. With an endTimeDelay of 0, the restart happens on the
                        // first pass, since 0 >= 0.
                        if (endDelay >= animSets[currentSet].endTimeDelay)
                        {
                            time = 0.0f;
                            endDelay = 0.0f;
                            newFrameSet = true;

                            if (!animSets[currentSet].looping)
                            {
                                // The get-up set starts the timeSinceGotUp clock when it ends. A
                                // dead object goes to the KO set instead of nextAnimSet.
                                if (currentSet == animConsts.LAY_FACE_DOWN)
                                {
                                    timeSinceGotUp = 0.0f;
                                }

                                if (alive)
                                    currentSet = animSets[currentSet].nextAnimSet;
                                else
                                    currentSet = animConsts.KO_DEAD;
                            }
                        }
                        else
                        {
                            time = animSets[currentSet].nbrFrames - 1.0f;
                            endDelay += Alletix.Instance.timings.actualDelta;
                        }
                    }
                }
            }

            // Inside the window 0.2 < time < 1.5, a power breaker slows this set to a fifth of its
            // speed through animFactor and marks the set's hit data.
            if (obj.inPowerBreaker && time > 0.2f && time < 1.5f)
            {


                obj.animFactor = 0.2f;
                
                animSets[currentSet].hitData.inPowerBreaker = true;
            }
            else
            {
                obj.animFactor = 1.0f;
            }

            // interpFrame runs before time advances, so the returned frame shows the time as it
            // stood after any set change in this call.
            interpFrame();

            if (obj.inPowerBreaker == false)
            {
                // The hit-data flag is cleared only once the object leaves the power breaker.
                // Outside the window it keeps its last value while the object is still in one.
                animSets[currentSet].hitData.inPowerBreaker = false;
            }

            #region Move Animation
            
            time += Alletix.Instance.timings.actualDelta * timeModifier * animSets[currentSet].timeModifier * obj.animFactor;
            // timeSinceGotUp leaves out animFactor, so a power breaker slows the animation but not
            // this clock. With delta 1 and all other modifiers 1, time gains 0.2 and
            // timeSinceGotUp gains 1.
            timeSinceGotUp += Alletix.Instance.timings.actualDelta * timeModifier * animSets[currentSet].timeModifier;

            #endregion

            return currentFrame;
        }




        public void interpFrame()
        {
            if (currentFrame.keys == null)
            {
                // Allocated on first use and sized by set 0's bone count. The loop below also uses
                // that count for every set.
                currentFrame.keys = new XyAnimSpace.XyBoneAnimKey[animSets[0].nbrBones];
            }

            // For time 3.25: index1 is 3, index2 is 4, and fraction is 0.25.
            int index1 = (int)time;
            int index2 = (int)time + 1;
            float fraction = time - (int)(time);

            if (index2 > (animSets[currentSet].nbrFrames - 1))
            {
                // Past the last frame, the second index wraps to 0. With 5 frames and time 4.5,
                // frame 4 blends halfway toward frame 0.
                index2 = 0;
            }

            if (animSets[currentSet].usePosAnim)
            {
                int posIndex1 = (int)animSets[currentSet].posAnimTime;
                int posIndex2 = (int)animSets[currentSet].posAnimTime + 1;
                float posFraction = animSets[currentSet].posAnimTime - (int)animSets[currentSet].posAnimTime;
                int posAnim = animSets[currentSet].posAnim;
                // Bone 1's position is lerped between the posAnim set's frames at the position
                // clock.
                currentFrame.keys[1].pos = ((animSets[posAnim].frames[posIndex2].keys[1].pos -
                                                                animSets[posAnim].frames[posIndex1].keys[1].pos) * posFraction) +
                                                                animSets[posAnim].frames[posIndex1].keys[1].pos;
                                                
            }

            for (int i = 0; i < animSets[0].nbrBones; i++)
            {
                #region Use Position Animation
                // Bone 1's position is skipped here when usePosAnim is set, so the value above is
                // not overwritten. Its rotation still comes from the current set.
                if ((i != 1) || (!animSets[currentSet].usePosAnim)) 
                {
                    // Linear blend: (b - a) * fraction + a, which gives a when fraction is 0.
                    currentFrame.keys[i].pos = ((animSets[currentSet].frames[index2].keys[i].pos - animSets[currentSet].frames[index1].keys[i].pos) * fraction) + animSets[currentSet].frames[index1].keys[i].pos;
                }
                #endregion

                // Rotations use quaternion slerp with the same fraction.
                currentFrame.keys[i].rot = Quaternion.Slerp(animSets[currentSet].frames[index1].keys[i].rot, animSets[currentSet].frames[index2].keys[i].rot, fraction);
            }
        }

    }
}
