using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DistortionSample
{
    /// <summary>
    /// Sets the device up for drawing refractive meshes between Begin and End: blended over the
    /// scene, tested against its depth without writing it.
    /// </summary>
    public class DistortionComponent
    {
        public enum DistortionTechnique
        {
            ZeroDisplacement,
        }

        Game game;
        GraphicsDevice device;

        public DistortionComponent(Game game)
        {
            this.game = game;
        }

        public static string GetDistortionTechniqueFriendlyName(DistortionTechnique technique)
        {
            switch (technique)
            {
                case DistortionTechnique.ZeroDisplacement:
                    return "Zero Displacement";
            }
            return technique.ToString();
        }

        public void InitContent(GraphicsDevice device)
        {
            this.device = device;
        }

        public void Begin(GameTime gameTime)
        {
            device.BlendState = BlendState.AlphaBlend;
            device.DepthStencilState = DepthStencilState.DepthRead;
        }

        public void End(GameTime gameTime)
        {
            device.DepthStencilState = DepthStencilState.Default;
        }
    }
}
