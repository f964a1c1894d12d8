/*
 * A particle vertex: position, colour, velocity and direction packed into 40 bytes, with a
 * liveness test and the element layout the device reads.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XyObjectSpace
{

    #region --- XySpriteVertex ---

    [System.Serializable()]
    public struct XySpriteVertex
    {
        public Vector3 Position;
        public Color Color;
        public Vector3 Velocity;
        public Vector3 Direction;

        /// <summary>
        /// Velocity and Direction start at zero, so with lifeInAlpha false a new particle reads as
        /// dead until Direction.Z is set above zero.
        /// </summary>
        public XySpriteVertex(Vector3 position, Color color)
        {
            Position = position;
            Color = color;
            Velocity = Vector3.Zero;
            Direction = Vector3.Zero;
        }

        // Returns true if this particle is alive
        public bool IsAlive(bool lifeInAlpha)
        {
            // Life comes from alpha when lifeInAlpha is set, else from Direction.Z; zero or below
            // means dead.
            if (lifeInAlpha)
            {
                return Color.A > 0;
            }
            else
            {
                return Direction.Z > 0;
            }
        }

        // Specify the layout of this structure.
        public static readonly VertexElement[] VertexElements = new VertexElement[]
            {
                new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
                new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0),
                new VertexElement(16, VertexElementFormat.Vector3, VertexElementUsage.TextureCoordinate, 0),
                new VertexElement(28, VertexElementFormat.Vector3, VertexElementUsage.TextureCoordinate, 1)
            };
    }

    #endregion // --- XySpriteVertex ---
}
