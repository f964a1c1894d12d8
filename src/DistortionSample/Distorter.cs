/*
 * Settings for one distorting object in the sample: the model and its display name, world
 * placement, technique, scale and blur flag, plus a label for listing it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DistortionSample
{
    public class Distorter
    {
        public string ModelName = string.Empty;
        public float DistortionScale = 0.005f;
        public DistortionComponent.DistortionTechnique Technique = DistortionComponent.DistortionTechnique.ZeroDisplacement;
        public Microsoft.Xna.Framework.Matrix World = Microsoft.Xna.Framework.Matrix.Identity;
        public Microsoft.Xna.Framework.Graphics.Model Model;
        public bool DistortionBlur;

        public override string ToString()
        {
            // With ZeroDisplacement and ModelName "Box", text becomes "Zero Displacement (Box)".
            var text = DistortionComponent.GetDistortionTechniqueFriendlyName(Technique) + " (" + ModelName + ")";

            // A blurred one then reads "Zero Displacement (Box), Blurred".
            if (DistortionBlur)
            {
                text += ", Blurred";
            }

            return text;
        }
    }
}
