/*
 * Declares shared game data: the build type, XyTimings for frame timing, slow motion and
 * load-phase timing, the load timer kinds, and XyUI for drawing resources.
 */
namespace ALLETIX
{
    public enum XyBuildType : int
    {
        xyDemo,
        xyFull
    }

    /// <summary>
    /// XyTimings is a struct, so assigning it copies its fields, but the stopWatch and
    /// slowTimeTextures references stay shared between the copies.
    /// </summary>
    public struct XyTimings
    {
        public bool paused;

        public float playStart;
        public float playbackDelta;
        public float fps;
        public float actualDelta;
        public float fpsBaseLine;

        public bool preSlowTime;
        public float preSlowTimeStart;
        public float preSlowTimeLength;
        public float preSlowTimeModifier;


        public bool isSlowTime;
        public bool isSuperMoveSlowTime;
        public float slowTimeStart;
        public float slowTimeLength;
        public float slowTimeModifier;

        public int[] slowTimeTextures;
        public Microsoft.Xna.Framework.Point slowTimeEffectSize;
        public Microsoft.Xna.Framework.Color slowTimeColor;

        public System.Diagnostics.Stopwatch stopWatch;
        public float timeLoading;
        public float timeParsing;
        public float timeInitingBuffers;
        public float timeLoadingTextures;
        public float currentTimer;
    }

    /// <summary>
    /// Has one member for each load-phase float in XyTimings, in the same order, from timeLoading
    /// to timeLoadingTextures.
    /// </summary>
    public enum XyTimerType : int
    {
        TimeLoading,
        TimeParsing,
        TimeInitingBuffer,
        TimeLoadingTextures
    }

    /// <summary>
    /// Like XyTimings, this is a struct, and its copies share the same SpriteBatch, font and
    /// texture objects.
    /// </summary>
    public struct XyUI
    {
        public Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;
        public Microsoft.Xna.Framework.Graphics.SpriteFont font;

        public Microsoft.Xna.Framework.Graphics.Texture2D bk;
        public Microsoft.Xna.Framework.Graphics.Texture2D bkWide;
        public Microsoft.Xna.Framework.Graphics.Texture2D bkTall;

        public Microsoft.Xna.Framework.Graphics.Texture2D controls;
        public Microsoft.Xna.Framework.Graphics.Texture2D credits;
    }

}
