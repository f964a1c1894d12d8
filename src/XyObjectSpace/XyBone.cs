/*
 * Declares a skeleton bone, with a name, a parent index, transform, combined and inverse matrices
 * and their BK copies, plus the object drawing styles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace XyObjectSpace
{
    public struct XyBone
    {
        public string name;
        public int parent;
        public XyMatrix transformMatrix;
        public XyMatrix combinedMatrix;
        public XyMatrix inverseMatrix;
        public XyPosOrient posOrient;
        public XyMatrix transformMatrixBK;
        public XyMatrix combinedMatrixBK;

    }

    public enum XyObjectDrawStyle : int
    {
        eDrawNormal,
        eDrawToCenter,
        eDrawFromCenter
    };
}
