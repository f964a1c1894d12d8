/*
 * Holds a world matrix, position, two rotation forms and two XyBBX values.
 */
using Microsoft.Xna.Framework;

public struct XyPosOrient
{
    public XyMatrix worldMatrix;
    public Vector3 position;
    public Quaternion quatRot;
    public Vector3 eulerRot;
    public XyBBX bbx;
    public XyBBX wBbx;
}
