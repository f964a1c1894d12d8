/*
 * Runs a fixed pool of point-sprite particles. Init loads the particle effect and one texture for
 * the chosen type, sizes the pool and clears every slot. Update, called each frame, moves and
 * fades live slots and refills free ones when the emit interval has passed. It also packs the live
 * slots into the front of drawnSprites and rebuilds view and projection from the shared camera.
 * Draw then submits that packed prefix as a point list. AddParticles revives free slots on demand
 * at a new origin. Init must run before Update or Draw, and Draw relies on the matrices and count
 * left by the latest Update.
 */
using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;


using ALLETIX;


namespace XyObjectSpace
{
    public class XyPartileEmittor
    {
        Vector3 pos = new Vector3();
        Vector3 dir = new Vector3(0.1f,0.1f,0);
        Vector3 posVariance = new Vector3(0.1f, 0.1f, 0.1f);
        Vector3 dirVariance = new Vector3(3f, 3f, 3.0f);

        private Effect effect;
        private XySpriteVertex[] sprites;
        private XySpriteVertex[] drawnSprites;
        private VertexDeclaration vDec;
        private Matrix view;
        private Matrix proj;
        float size = 64;
        float ageRate = 5.0f;
        bool active = true;
        Color color = Color.White;

        public Blend sourceBlend = Blend.SourceAlpha;
        public Blend destBlend = Blend.One;


        public enum particleType { fire, explosion, smoke, hit, hitLarge, block, blockLarge,note1,note2};
        particleType type;
        Texture2D texture;
        /// <summary>
        /// Number of valid entries at the front of drawnSprites. AddParticles raises it, but the
        /// next Update recounts it from zero.
        /// </summary>
        int nbrActive = 0;

        /// <summary>
        /// Highest nbrActive seen by Draw.
        /// </summary>
        int maxActive = 0;
        /// <summary>
        /// Draw picks Default (depth test and write), DepthRead (test only) or None from these
        /// flags; depthWriteEnabled matters only when depthEnabled is true.
        /// </summary>
        public bool depthEnabled = false;
        public bool depthWriteEnabled = false;

        /// <summary>
        /// Chooses how life is tracked. When true, Direction.X is counted down and copied into the
        /// alpha byte; when false, Direction.Z is counted down. IsAlive receives the same flag.
        /// </summary>
        public bool lifeInAlpha = true;

        public void SetActive(bool b)
        {
            active = b;
        }

        

        public void SetNbrEmittedAtOnce(int e)
        {
            nbrEmittedAtOnce = e;
        }
        float timeLastEmitted;
        System.Random rand = new System.Random();
        /// <summary>
        /// Minimum time between emission ticks, compared with GetTime in Update; Init overwrites
        /// it.
        /// </summary>
        float timeDelay = 0.01f;
        /// <summary>
        /// Upper bound on slots Update refills per emission tick. It is stored as a float and
        /// compared with an int counter.
        /// </summary>
        float nbrEmittedAtOnce = 1;
        int nbrParticles = 500;

        /// <summary>
        /// Returns value plus a uniform offset in [-variance/2, variance/2); e.g. value 0.1 and
        /// variance 3 gives a number from -1.4 up to just below 1.6.
        /// </summary>
        public float GetValueVariance(float value, float variance)
        {
            return ((float)rand.NextDouble() * variance) - (variance / 2) + value;
        }
        public Vector3 GetVec3Variance(Vector3 variance, Vector3 vec)
        {
            return new Vector3(GetValueVariance(vec.X, variance.X), GetValueVariance(vec.Y, variance.Y), GetValueVariance(vec.Z, variance.Z));
        }

        /// <summary>
        /// Restarts slot index at pos and dir, with each axis jittered by its variance, and gives
        /// it the current colour. Direction.X and Direction.Z are both set to 255 as the starting
        /// values of the alpha fade and the life countdown that Update decrements.
        /// </summary>
        public void CreateParticle(int index)
        {


            sprites[index].Position = GetVec3Variance(posVariance, pos);
            sprites[index].Velocity = GetVec3Variance(dirVariance, dir);
            

            sprites[index].Color = color;

            sprites[index].Direction.X = 255;
            sprites[index].Direction.Z = 255;
        }

        public void SetPos(Vector3 p)
        {
            pos = p;
        }

        /// <summary>
        /// After Init has filled each slot, this zeroes the colour (alpha included) and Direction.Z
        /// again, so the pool starts with no visible particles and no life left to count down.
        /// </summary>
        public void InitParticles()
        {

            for (int i = 0; i < sprites.Length; ++i)
            {
                sprites[i].Color = new Color(0, 0, 0, 0);
                sprites[i].Direction.Z = 0;
            }
        }

        

        public void SetColor (Color col)
        {
            color = col;
        }


        /// <summary>
        /// Allocates both arrays at nbrPart, so calling Init again throws away every live particle.
        /// </summary>
        public void Init(GraphicsDeviceManager graphics,  ContentManager Content, int nbrPart, particleType ptype, Vector3 origin, Vector3 originVariance, Vector3 d, Vector3 dVariance, float s, float af, float timeD, bool alphaLife)
        {
            pos = origin;
            posVariance = originVariance;
            dir = d;
            dirVariance = dVariance;
            // Size follows screen width relative to 800 pixels; e.g. s 32 on a 1600-wide screen
            // gives 64.
            size = s * Alletix.Instance.graphics.width / 800;
            ageRate = af;
            timeDelay = timeD;
            lifeInAlpha = alphaLife;

            type = ptype;

            vDec = new VertexDeclaration(XySpriteVertex.VertexElements);

            effect = Content.Load<Effect>("Content/Particles/ParticleEffect");

            switch (ptype)
            {
            case XyPartileEmittor.particleType.fire:
                texture = Content.Load<Texture2D>("Content/Particles/fireBlank");
                break;
            case XyPartileEmittor.particleType.smoke:
                texture = Content.Load<Texture2D>("Content/Particles/smoke");
                break;
            case XyPartileEmittor.particleType.explosion:
                texture = Content.Load<Texture2D>("Content/Particles/explosion");
                break;
        case XyPartileEmittor.particleType.hit:
                texture = Content.Load<Texture2D>("Content/Particles/HitStar");
                break;
        case XyPartileEmittor.particleType.hitLarge:
                texture = Content.Load<Texture2D>("Content/Particles/hitring");
                break;
        case XyPartileEmittor.particleType.block:
                texture = Content.Load<Texture2D>("Content/Particles/BlockPoff");
                break;
        case XyPartileEmittor.particleType.blockLarge:
                texture = Content.Load<Texture2D>("Content/Particles/blockring");
                break;
        case XyPartileEmittor.particleType.note1:
                texture = Content.Load<Texture2D>("Content/Particles/note1");
                break;
        case XyPartileEmittor.particleType.note2:
                texture = Content.Load<Texture2D>("Content/Particles/note2");
                break;
            }

            nbrParticles = nbrPart;
            sprites = new XySpriteVertex[nbrParticles];
            drawnSprites = new XySpriteVertex[nbrParticles];

            rand = new System.Random();
            for (int x = 0; x < sprites.Length; x++)
            {
                sprites[x] = new XySpriteVertex();
                CreateParticle(x);
            }
            InitParticles();
        }
        /// <summary>
        /// Moves the emitter origin to pos, which also applies to later emissions, then revives
        /// free slots in index order until p are made or the pool runs out. The count is checked
        /// only after a revival, so a p of zero or less still revives the first free slot.
        /// </summary>
        public void AddParticles(int p, Vector3 pos)
        {
            SetPos(pos);
            int count = 0;
            for (int i = 0; i < sprites.Length; ++i)
            {
                if (!sprites[i].IsAlive(lifeInAlpha))
                {
                    CreateParticle(i);

                    count += 1;
                    nbrActive += 1;
                    if (count >= p)
                        return;
                }
            }
        }

        /// <summary>
        /// Ages and moves live particles, emits at most nbrEmittedAtOnce new ones once timeDelay
        /// has passed, and rebuilds view and projection from the shared camera.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            bool timeForNewElement = false;
            int cArrayCount = 0;

            // Movement and fading below are multiplied by this value, so both follow real frame
            // time.
            float delta = Alletix.Instance.timings.actualDelta / 30;

            // At most one emission tick per timeDelay. timeLastEmitted starts at zero, so the
            // first tick comes once GetTime passes timeDelay.
            if ((timeLastEmitted + timeDelay) < Alletix.Instance.GetTime())
            {
                timeLastEmitted = Alletix.Instance.GetTime();
                timeForNewElement = true;
            }

            // Recounted from zero here, which drops the increments made by AddParticles.
            nbrActive = 0;


            Vector3 eyePoint = Alletix.Instance.graphics.eyePoint;
            Vector3 lookAt = Alletix.Instance.graphics.lookAt;


            GraphicsDevice device = Alletix.Instance.device;
            // The aspect ratio is taken from the live viewport rather than from
            // graphics.aspectRatio.
            float aspectRatio = (float)device.Viewport.Width / (float)device.Viewport.Height;

            // Uses Vector3.Up rather than the graphics.up field.
            view = Matrix.CreateLookAt(eyePoint, lookAt, Vector3.Up);
            proj = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                    aspectRatio, Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);


            for (int i = 0; i < sprites.Length; ++i)
            {
                if (sprites[i].IsAlive(lifeInAlpha))
                {

                    float spriteMoveMod = 1.5f;
                    float colorMod = 25;
                    sprites[i].Position += sprites[i].Velocity * delta * spriteMoveMod;

                    // Life lost this frame is ageRate × delta × 25; e.g. ageRate 5 with
                    // actualDelta 1 (delta ≈ 0.033) removes about 4.17 of the starting 255.
                    float mod = ageRate * delta * colorMod;
                    if (lifeInAlpha == true)
                    {
                        // When the remaining alpha is below this frame's loss, alpha is set to
                        // zero instead of wrapping the byte. Otherwise the float counter in
                        // Direction.X drops and its truncated value becomes the alpha, so
                        // fractional losses still add up over frames.
                        if (sprites[i].Color.A < mod)
                        {
                            sprites[i].Color = new Color(sprites[i].Color.R, sprites[i].Color.G, sprites[i].Color.B, (byte)0);
                        }
                        else
                        {
                            sprites[i].Direction.X -= mod;
                            sprites[i].Color = new Color(sprites[i].Color.R, sprites[i].Color.G, sprites[i].Color.B, (byte)sprites[i].Direction.X);
                        }
                    }
                    else
                    {
                        // This mode counts life down in Direction.Z and leaves the colour as it
                        // is.
                        sprites[i].Direction.Z -= mod;
                    }
                    // Live slots are copied in order to the front of drawnSprites, so nbrActive
                    // ends up as the number of points to draw.
                    drawnSprites[nbrActive] = sprites[i];
                    nbrActive += 1;
                }
                else
                {
                    // Free slots are refilled only while active, on an emission tick, and up to
                    // nbrEmittedAtOnce per tick. A new slot is drawn this frame at its start
                    // position without moving first.
                    if (active)
                        if (timeForNewElement)
                            if (cArrayCount < nbrEmittedAtOnce)
                            {
                                CreateParticle(i);
                                cArrayCount += 1;
                                drawnSprites[nbrActive] = sprites[i];
                                nbrActive += 1;
                            }
                }
            }

        }

        public void Draw(GraphicsDeviceManager graphics, GameTime gameTime)
        {
            // Skips all state changes when no particle survived the last Update.
            if (nbrActive == 0)
                return;
            // A new BlendState is built each call from the public blend fields. With the defaults
            // SourceAlpha and One, particles add their alpha-weighted colour to what is behind
            // them.
            graphics.GraphicsDevice.BlendState = new BlendState { ColorSourceBlend = sourceBlend, AlphaSourceBlend = sourceBlend, ColorDestinationBlend = destBlend, AlphaDestinationBlend = destBlend };
            // modifier for bilbord type effect


            graphics.GraphicsDevice.DepthStencilState = depthEnabled ? (depthWriteEnabled ? DepthStencilState.Default : DepthStencilState.DepthRead) : DepthStencilState.None;


            // build transform
            Matrix semiWVP = Matrix.Identity * view * proj;

            effect.Parameters["WorldViewProj"].SetValue(semiWVP);
            effect.Parameters["SpriteTexture"].SetValue(texture);


            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // Draws only the packed live prefix: nbrActive points using the sprite vertex
                // layout.
                graphics.GraphicsDevice.DrawUserPrimitives(PrimitiveType.PointList, drawnSprites, 0, nbrActive, vDec);
            }

            // Restores default depth and non-premultiplied blending so later draws do not inherit
            // the particle states.
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            graphics.GraphicsDevice.BlendState = BlendState.NonPremultiplied;

            if (nbrActive > maxActive)
                maxActive = nbrActive;
        }


    }
}
