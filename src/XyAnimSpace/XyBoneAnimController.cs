/*
 * Holds playback state for a bone animation controller: set indices, time, looping and random-next
 * flags, and slow-time values. Small private accessors read and set this state. The length and
 * frame-time getters return 0 when animSets is empty instead of indexing into it.
 */
namespace XyAnimSpace
{
    public class XyBoneAnimController
    {
        public int nbrBones;
        public bool looping;
        public int curFrame;
        public XyPosOrient[] keys;

        public int currentSet;
        public int nextSet;

        public int nbrSets;
        public XyBoneAnimKeySet[] animSets;
 
        public float currentTime;
        public float endTime;

        public bool randomNext;

        public float localSlowTimeDelta;
        public float localSlowTimeStart;
        public float localSlowTimeLength;

        private bool Update(float delta, float resetDelay)
        {
            return true;
        }

        private XyBoneAnimFrame GetCurrentFrame(bool newAnimSet, float resetDelay)
        {
            XyBoneAnimFrame returnFrame = new XyBoneAnimFrame();

            return returnFrame;
        }

        private void SetIdleFrame()
        {
            // The idle frame is set index 1 here, not 0.
            currentSet = 1;
        }

        private void SetRandomNext(bool b)
        {
            randomNext = b;
        }

        private void Enable(bool enable)
        {

        }

        private void Reset()
        {

        }

        private int GetCurrentAnim()
        {
            return currentSet;
        }

        private int GetAnimLen()
        {
            if (animSets.Length == 0) return 0;

            // currentSet must be a valid index into animSets.
            return animSets[currentSet].nbrFrames;
        }

        private int GetNbrSets()
        {
            return nbrSets;
        }

        private int GetCurrentFrameTime()
        {
            if (animSets.Length == 0) return 0;

            // Truncates the time to a whole frame, so 3.7 returns 3.
            return (int)currentTime;
        }

        private float GetTime()
        {
            return currentTime;
        }      
    }
}
