/*
 * Carries an XyVertex followed by eight float fields, b1 to b4 and w1 to w4.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


public struct XyBoneVertex
{
    public XyVertex vertex;
    public float b1;
    public float b2;
    public float b3;
    public float b4;
    public float w1;
    public float w2;
    public float w3;
    public float w4;
}
