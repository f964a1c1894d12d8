/*
 * Holds render toggles, audio switches, per-frame pipeline counters, play statistics and
 * frame-rate fields in one value type. clear() zeroes only the pipeline counters, so the toggles,
 * play times, game counts and fps values survive a reset.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

using System.Xml.Serialization;

using XyObjectSpace;
using System.IO.IsolatedStorage;

namespace ALLETIX
{
    public struct XyDiagnostics
    {
        public bool renderBoned;
        public bool renderBoneBBXs;
        public bool renderStatic;
        public bool renderStaticBBXs;
        public bool musicEnabled;
        public bool soundEnabled;

        //pipline count
        public int nbrVertsTransformed;
        public int nbrTrisTransformed;
        public int nbrBoneVertTransforms;
        public int nbrMatrixConcats;
        public int nbrBBXBuilds;
        public int nbrBBXCollisionChecks;
        public int nbrTextureSets;

        /// <summary>
        /// Play times and game counts are floats and are never reset here, so they keep growing
        /// across clear() calls.
        /// </summary>
        public float playTime;
        public float playTimeOffline;
        public float playTimeOnline;

        public float gamesPlayed;
        public float gamesPlayedOnline;
        public float gamesPlayedOffline;

        public int fps;
        public int curFps;
        public float total;

        /// <summary>
        /// Only the counter group is touched, so a caller can reset per-frame statistics without
        /// losing settings or totals.
        /// </summary>
        public void clear()
        {
            nbrVertsTransformed = 0;
            nbrTrisTransformed = 0;
            nbrVertsTransformed = 0;
            nbrBoneVertTransforms = 0;
            nbrMatrixConcats = 0;
            nbrBBXBuilds = 0;
            nbrBBXCollisionChecks = 0;
            nbrTextureSets = 0;
        }
    }
}
