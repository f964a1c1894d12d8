/*
 * Holds camera, projection, screen-size, vertex-declaration and effect state in one value type,
 * and eases the camera toward target points. A caller sets destEyePoint and destLookAt and then
 * calls UpdateCamera each frame. Each call moves eyePoint and lookAt part of the way there, with a
 * per-axis step that grows with the distance left and is scaled by the shared frame delta. Because
 * it is a struct, the instance that is actually stored must be updated for the camera to move;
 * calling on a copy changes only the copy.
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

using XyObjectSpace;

namespace ALLETIX
{
    public struct XyGraphics
    {
        // camera
        public Matrix viewMatrix;
        public Matrix worldMatrix;
        public Matrix projectionMatrix;
        public Vector3 lightDirection;
        public Vector3 lightPosition;
       

        public Vector3 eyePoint;
        public Vector3 lookAt;
        public Vector3 destEyePoint;
        public Vector3 destLookAt;
        public Vector3 up;
        public float aspectRatio;
        public float near;
        public float far;
        public float fov;

        public bool fullscreen;
        public int windowedWidth;
        public int windowedHeight;
        public int fullScreenWidth;
        public int fullScreenHeight;
        public int fullScreenDepth;

        public int width;
        public int height;


        // skewing
        public float skewWidth;
        public float skewHeight;

        public bool useVBuffers;
        public bool useVertexSkinning;

        /// <summary>
        /// vertex declerations
        /// </summary>
        public VertexDeclaration PNUVBW_VertexDeclaration;
        public VertexDeclaration PCUV_VertexDeclaration;
        public VertexDeclaration PNUV_VertexDeclaration;
        public VertexDeclaration P_VertexDeclaration;


        // shaders 
        public BasicEffect basicEffect;


        /// <summary>
        /// Each axis is stepped on its own, so the path is not a straight line: an axis with a
        /// smaller gap reaches its target first while the others keep moving.
        /// </summary>
        public Vector3 AdjustPos(Vector3 oPos, Vector3 nPos, float deltaMod)
        {
            Vector3 v = new Vector3();
            v.X = AdjustValue(oPos.X, nPos.X, deltaMod);
            v.Y = AdjustValue(oPos.Y, nPos.Y, deltaMod);
            v.Z = AdjustValue(oPos.Z, nPos.Z, deltaMod);

            return v;
        }
        /// <summary>
        /// Moves oVal toward nVal by deltaMod and snaps to nVal once within deltaMod, so it never
        /// overshoots; e.g. oVal 5, nVal 8, deltaMod 0.5 gives 5.5, while oVal 5, nVal 5.3 gives
        /// 5.3. With deltaMod 0 the value stays put unless it already equals nVal.
        /// </summary>
        public float AdjustValue(float oVal, float nVal, float deltaMod)
        {
            if (oVal - deltaMod > nVal)
                oVal -= deltaMod;
            else if (oVal + deltaMod < nVal)
                oVal += deltaMod;
            else
                oVal = nVal;
            return oVal;
        }
        public float Magnitude(Vector3 v)
        {
            return ((float)Math.Sqrt((v.X * v.X) + (v.Y * v.Y) + (v.Z * v.Z)));
        }

        /// <summary>
        /// Both distances are measured before either point moves, and they pick the step size. For
        /// the eye, below 1 unit the step is 0.04·mod, below 4 it is 0.12·mod, below 8 it is
        /// 0.6·mod and otherwise 1.2·mod. lookAt uses cut-offs 1, 7 and 12, with factors up to 12
        /// times smooth. E.g. mod 1, delta 2 and an eye 10 units away gives a per-axis step of 2.4.
        /// </summary>
        public void UpdateCamera(float mod)
        {
            float smooth = 0.12f;
            float destmov = Magnitude(eyePoint - destEyePoint);

            float destlookmov = Magnitude(lookAt - destLookAt);


            // Scaling by the frame delta keeps the easing speed tied to real time rather than to
            // the frame rate.
            mod *= ALLETIX.Alletix.Instance.timings.actualDelta;
            if (destmov < 1.0f)
                eyePoint = AdjustPos(eyePoint, destEyePoint, smooth / 3 * mod);
            else if (destmov < 4.0f)
                eyePoint = AdjustPos(eyePoint, destEyePoint, smooth * mod);
            else if (destmov < 8.0f)
                eyePoint = AdjustPos(eyePoint, destEyePoint, smooth * mod * 5);
            else
                eyePoint = AdjustPos(eyePoint, destEyePoint, smooth * mod * 10);

            if (destlookmov < 1.0f)
                lookAt = AdjustPos(lookAt, destLookAt, smooth / 3 * mod);
            else if (destlookmov < 7.0f)
                lookAt = AdjustPos(lookAt, destLookAt, smooth * mod);
            else if (destlookmov < 12.0f)
                lookAt = AdjustPos(lookAt, destLookAt, smooth * 6 * mod);
            else
                lookAt = AdjustPos(lookAt, destLookAt, smooth * 12 * mod);
        }
    }

}
