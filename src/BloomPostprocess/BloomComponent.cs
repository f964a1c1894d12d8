using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BloomPostprocess
{
    /// <summary>
    /// The game's post-process. InitRenderDepth sends the depth pass to its depth target;
    /// EndRenderDepth sends what is drawn next, the scene, to its scene target; Draw puts that
    /// scene on screen through Content/Bloom, bent by the distortion pulse that SetDistortion
    /// starts and that settles at changeSpeed a second. The game calls Draw itself.
    /// </summary>
    public class BloomComponent
    {
        Game game;
        GraphicsDevice device;
        Effect effect;
        SpriteBatch spriteBatch;
        RenderTarget2D depthTarget;
        RenderTarget2D sceneTarget;
        bool capturing;
        Vector2 distortionCenter = new Vector2(0.5f);

        public bool renderWithSSAO;
        public float changeSpeed = 1.0f;
        public float distortion;

        public BloomComponent(Game game)
        {
            this.game = game;
        }

        public void Init(GraphicsDevice device)
        {
            this.device = device;
            PresentationParameters pp = device.PresentationParameters;
            spriteBatch = new SpriteBatch(device);
            effect = game.Content.Load<Effect>("Content/Bloom");
            depthTarget = new RenderTarget2D(device, pp.BackBufferWidth, pp.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24);
            sceneTarget = new RenderTarget2D(device, pp.BackBufferWidth, pp.BackBufferHeight, false, SurfaceFormat.Color, DepthFormat.Depth24);
        }

        public void InitRenderDepth()
        {
            device.SetRenderTarget(depthTarget);
            device.Clear(Color.White);
        }

        public void EndRenderDepth()
        {
            device.SetRenderTarget(sceneTarget);
            device.Clear(Color.Black);
            capturing = true;
        }

        /// <summary>
        /// Starts a distortion pulse centred at the point, in screen fractions.
        /// </summary>
        public void SetDistortion(Vector2 center)
        {
            distortionCenter = center;
            distortion = 1.0f;
        }

        public void Draw(GameTime gameTime)
        {
            distortion = Math.Max(0.0f, distortion - changeSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds);
            if (!capturing)
                return;
            capturing = false;
            device.SetRenderTarget(null);
            Viewport vp = device.Viewport;
            effect.Parameters["MatrixTransform"].SetValue(Matrix.CreateOrthographicOffCenter(0, vp.Width, vp.Height, 0, 0, 1));
            effect.Parameters["Distortion"].SetValue(distortion);
            effect.Parameters["DistortionCenter"].SetValue(distortionCenter);
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Opaque, null, null, null, effect);
            spriteBatch.Draw(sceneTarget, new Rectangle(0, 0, vp.Width, vp.Height), Color.White);
            spriteBatch.End();
            device.BlendState = BlendState.AlphaBlend;
            device.DepthStencilState = DepthStencilState.Default;
        }
    }
}
