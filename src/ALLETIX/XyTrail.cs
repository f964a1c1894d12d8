/*
 * Keeps a fixed pool of 200 top/bottom vertex pairs that form a fading ribbon and draws the live
 * ones as a triangle strip. AddPoints writes a new pair into a free slot, limited by elapsed time.
 * UpdateActive ages each pair, fades its alpha and recounts the live ones. Draw can call
 * UpdateActive first, then has SortRenderList copy the live pairs into _RenderStack ordered by
 * when they were added. Draw then packs them into a vertex array and renders with one of three
 * effect setups. Timing, pause state, content, device and camera data all come from
 * Alletix.Instance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Runtime.InteropServices;

namespace ALLETIX
{
    /// <summary>
    /// Sequential layout keeps the fields in declared order so they match the byte offsets in
    /// VertexElements: position at 0 (12 bytes), color at 12 (4 bytes), texture coordinate at 16.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct XyTrailVertex
    {
        public Vector3 Pos;
        public Color Color;
        public Vector2 UV;

        public static readonly VertexElement[] VertexElements = new VertexElement[] {
            new VertexElement(0, VertexElementFormat.Vector3, VertexElementUsage.Position, 0),
            new VertexElement(12, VertexElementFormat.Color, VertexElementUsage.Color, 0),
            new VertexElement(16, VertexElementFormat.Vector2, VertexElementUsage.TextureCoordinate, 0),
        };
    }

    
    /// <summary>
    /// One cross-section of the trail. RenderTime serves as both life and alpha: it is set to 255
    /// when the pair is added and counts down. TimeAdded is the trail clock value used to order
    /// pairs for drawing.
    /// </summary>
    public struct XyTrailVertexPair
    {
        public XyTrailVertex Vert1; //top
        public XyTrailVertex Vert2; //bottom
        public float TimeAdded;
        public float RenderTime;

        public void Init()
        {
            Clear();
        }

        /// <summary>
        /// Also clamps a non-positive RenderTime to 0, so this check modifies the pair. It is
        /// called on array elements directly, so the clamp is kept.
        /// </summary>
        public bool IsAlive()
        {
            if (RenderTime <= 0)
            {
                RenderTime = 0;
                return false;
            }
            return true;
        }

        public void Clear()
        {
            TimeAdded = 0;
            RenderTime = 0;
        }

        public void ScaleByRenderTime()
        {

        }
    }


    public class XyTrail
    {
        const int MAX_TRAIL_VERT_PAIRS = 200;

        int _NbrActivePairs;
        XyTrailVertexPair[] _VertPairs = new XyTrailVertexPair[MAX_TRAIL_VERT_PAIRS];
        /// <summary>
        /// Rebuilt by SortRenderList on every draw. Because the elements are structs, reordering
        /// this array leaves _VertPairs untouched.
        /// </summary>
        XyTrailVertexPair[] _RenderStack = new XyTrailVertexPair[MAX_TRAIL_VERT_PAIRS];
        public float _LifeTime;
        Texture2D _TextureId;
        XyTrailVertexPair temp = new XyTrailVertexPair();
        XyTrailVertex[] _RenderVerts = new XyTrailVertex[MAX_TRAIL_VERT_PAIRS * 2];
        BasicEffect _Effect;
        VertexDeclaration _VertexDeclaration;
        /// <summary>
        /// Minimum seconds between accepted AddPoints calls, measured by _TimeSinceLastAdded, which
        /// only UpdateActive advances.
        /// </summary>
        float _AddPointDelay = 0.010f;
        float _TimeSinceLastAdded = 0.0f;

        /// <summary>
        /// Trail clock that advances by the frame delta only when a pair is added. While deltas are
        /// non-negative, each new pair's TimeAdded is no lower than the previous one's.
        /// </summary>
        float _Time = 0;

        /// <summary>
        /// Init loads content and creates the effect, so Alletix.Instance needs its content manager
        /// and device ready before a trail is constructed.
        /// </summary>
        public XyTrail()
        {
            _NbrActivePairs = 0;
            _LifeTime = 10;
            _TextureId = null;
            Clear();
            Init();
        }

        public void Init()
        {
            _TextureId = Alletix.Instance.content.Load<Texture2D>("Content/BlankWhite");
            _VertexDeclaration = new VertexDeclaration(XyTrailVertex.VertexElements);
            _Effect = new BasicEffect(Alletix.Instance.device);
            Clear();
        }


        public void Clear()
        {
            _NbrActivePairs = 0;
            _LifeTime = 12;

            for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
            {
                _VertPairs[i].Clear();
                _RenderStack[i].Clear();
            }
        }


        public void AddPoints(Vector3 p1, Vector3 p2, Vector4 c)
        {
            // In normal time a call is accepted only once 0.010 s have passed since the last
            // accepted call. In slow time the gap shrinks tenfold, to 0.001 s.
            if (Alletix.Instance.timings.isSlowTime == false &&
               _TimeSinceLastAdded < _AddPointDelay)
            {
                return;
            }
            else if (Alletix.Instance.timings.isSlowTime == true &&
                     _TimeSinceLastAdded < _AddPointDelay * 0.1f)
            {
                return;
            }

            // The timer is reset before the pause check, so a call made while paused still uses up
            // the interval even though it adds nothing.
            _TimeSinceLastAdded = 0;

            bool foundSpot = false;

            if (Alletix.Instance.timings.paused)
            {
                return;
            }

            // _NbrActivePairs is the count from the last UpdateActive and can lag behind pairs
            // added since then. At 199 or more, new points are dropped.
            if (_NbrActivePairs >= MAX_TRAIL_VERT_PAIRS - 1)
            {
                return;
            }
            else
            {
                int addedSpot = 0;
                // Takes the first slot whose RenderTime is 0 or below; IsAlive clamps such slots
                // to 0 along the way.
                for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
                {
                    if (_VertPairs[i].IsAlive() == false)
                    {
                        foundSpot = true;
                        addedSpot = i;
                        break;
                    }

                }
                if (foundSpot)
                {
                    _VertPairs[addedSpot].Vert1.Pos = p1;
                    _VertPairs[addedSpot].Vert2.Pos = p2;

                    _VertPairs[addedSpot].Vert1.Color = new Color(c);
                    _VertPairs[addedSpot].Vert2.Color = new Color(c);

                    // 255 matches a full byte alpha. At the decay rate of 30 per second in
                    // UpdateActive, a pair lasts about 255/30 = 8.5 seconds of actualDelta.
                    _VertPairs[addedSpot].RenderTime = 255;

                    _Time += Alletix.Instance.timings.actualDelta;
                    _VertPairs[addedSpot].TimeAdded = _Time;
                }
                else //Overwrite last vert.
                {
                    // Used when no slot is free: scans from index 0 for the first RenderTime below
                    // 0 and takes that slot; otherwise slot 0 is overwritten.
                    int overwriteIndex = 0;
                    float oldest = 0;
                    for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
                    {
                        if (_VertPairs[i].RenderTime < oldest)
                        {
                            oldest = _VertPairs[i].RenderTime;
                            overwriteIndex = i;
                            break;
                        }

                    }

                    _VertPairs[overwriteIndex].Vert1.Pos = p1;
                    _VertPairs[overwriteIndex].Vert2.Pos = p2;

                    _VertPairs[overwriteIndex].Vert1.Color = new Color(c);
                    _VertPairs[overwriteIndex].Vert2.Color = new Color(c);

                    _VertPairs[overwriteIndex].RenderTime = 255;

                    _Time += Alletix.Instance.timings.actualDelta;
                    _VertPairs[overwriteIndex].TimeAdded = _Time;
                }
            }
        }


        /// <summary>
        /// Meant to run once per frame, directly or through Draw with updateActive true. It
        /// advances the add rate limit and the fade, and its _NbrActivePairs count gates AddPoints.
        /// </summary>
        public void UpdateActive()
        {
            _NbrActivePairs = 0;
            _TimeSinceLastAdded += Alletix.Instance.timings.actualDelta;

            for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
            {
                if (_VertPairs[i].IsAlive())
                {
                    // For example, a 0.016 s frame takes 0.48 off RenderTime.
                    _VertPairs[i].RenderTime -= (Alletix.Instance.timings.actualDelta) * 30;
                    _VertPairs[i].ScaleByRenderTime();
                }

                // Checked again after the decay so a pair that just reached 0 is clamped and is
                // neither recoloured nor counted.
                if (_VertPairs[i].IsAlive())
                {
                    // A truncating cast of the remaining life gives the alpha, e.g. RenderTime
                    // 127.6 becomes 127. The RGB set by AddPoints is kept.
                    int alpha = (byte)_VertPairs[i].RenderTime;
                    _VertPairs[i].Vert1.Color = new Color(_VertPairs[i].Vert1.Color.R,
                                                          _VertPairs[i].Vert1.Color.G,
                                                          _VertPairs[i].Vert1.Color.B,
                                                          (Byte)alpha);

                    _VertPairs[i].Vert2.Color = new Color(_VertPairs[i].Vert2.Color.R,
                                                          _VertPairs[i].Vert2.Color.G,
                                                          _VertPairs[i].Vert2.Color.B,
                                                          (Byte)alpha);

                    _NbrActivePairs++;
                }
            }
        }

        /// <summary>
        /// type picks the render path. 0 uses the internal BasicEffect and needs nEffect to be
        /// null; 1 (BasicTrail) and 2 (HeatHaze) need a supplied effect. Any other value, or a
        /// mismatched nEffect, draws nothing but still changes the blend and depth states.
        /// </summary>
        public void Draw(Effect nEffect, Texture2D tex, int type, Vector4 color, bool updateActive)
        {
            if (updateActive)
            {
                UpdateActive();
            }
            SortRenderList();

            int cnt = 0;
            int v = 0;

            // Each live pair becomes two consecutive strip vertices, top then bottom, so v ends at
            // 2 × cnt.
            for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
            {
                if (_RenderStack[i].IsAlive())
                {
                    _RenderVerts[v].Pos = _RenderStack[i].Vert1.Pos;
                    _RenderVerts[v + 1].Pos = _RenderStack[i].Vert2.Pos;

                    // U is 0 at the top edge and 1 at the bottom while V stays 0, so the texture
                    // is sampled only across the ribbon's width.
                    _RenderVerts[v].UV.X = 0;
                    _RenderVerts[v].UV.Y = 0;

                    _RenderVerts[v + 1].UV.X = 1;
                    _RenderVerts[v + 1].UV.Y = 0;

                    _RenderVerts[v].Color = _RenderStack[i].Vert1.Color;
                    _RenderVerts[v+1].Color = _RenderStack[i].Vert2.Color;

                    v += 2;
                    cnt++;
                }
            }

            // A strip of n vertices makes n − 2 triangles. With fewer than 4 live pairs (8
            // vertices, 6 triangles), nothing is drawn and the device state is left unchanged.
            if (cnt < 4 || cnt > MAX_TRAIL_VERT_PAIRS)
            {
                return;
            }

            BasicEffect be = _Effect;

            Alletix.Instance.device.BlendState = BlendState.NonPremultiplied;
            // Only the last assignment takes effect, so the trail is drawn additively.
            Alletix.Instance.device.BlendState = BlendState.Additive;
            Alletix.Instance.device.DepthStencilState = DepthStencilState.Default;
            Alletix.Instance.device.DepthStencilState = DepthStencilState.Default;


            switch (type)
            {
                case 0:
                    if (nEffect == null)
                    {
                        be.Texture = _TextureId;
                        Alletix.Instance.device.RasterizerState = RasterizerState.CullNone;

                        Vector3 eyepoint = Alletix.Instance.graphics.eyePoint;
                        Vector3 lookAt = Alletix.Instance.graphics.lookAt;
                        GraphicsDevice device = Alletix.Instance.device;

                        float aspectRatio = (float)Alletix.Instance.device.Viewport.Width / (float)device.Viewport.Height;

                        Matrix viewMatrix = Matrix.CreateLookAt(eyepoint, lookAt, Vector3.Up);
                        Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                                aspectRatio,
                                Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);

                        Matrix viewProj = Matrix.Identity * viewMatrix * projectionMatrix;

                        be.Texture = _TextureId;
                        // View and projection are rebuilt from the shared camera on every call, as
                        // in paths 1 and 2: a look-at with world up, and a field of view converted
                        // from degrees.
                        be.World = Matrix.Identity;
                        be.View = Matrix.CreateLookAt(eyepoint, lookAt, Vector3.Up);
                        be.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                                aspectRatio,
                                Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);
                        be.VertexColorEnabled = true;
                        be.TextureEnabled = true;
                        // Halves the vertex alpha set by UpdateActive, so a fresh pair at 255
                        // contributes about half strength.
                        be.Alpha = 0.5f;

                        foreach (EffectPass pass in be.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            // v − 2 is the triangle count for v strip vertices; e.g. 10 live pairs
                            // give 20 vertices and 18 triangles.
                            Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.TriangleStrip, _RenderVerts, 0, v - 2, _VertexDeclaration);
                        }
                    }
                    break;

                case 1:
                    if (nEffect != null)
                    {

                        GraphicsDevice device = Alletix.Instance.device;
                        GameTime gameTime = Alletix.Instance.gameTime;
                        Vector3 eyepoint = Alletix.Instance.graphics.eyePoint;
                        Vector3 lookAt = Alletix.Instance.graphics.lookAt;
                        float aspectRatio = (float)Alletix.Instance.device.Viewport.Width / (float)device.Viewport.Height;

                        //create the matrices

                        Matrix worldMatrix = Matrix.Identity;


                        Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                                                aspectRatio,
                                                Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);

                        Matrix viewMatrix = Matrix.CreateLookAt(eyepoint, lookAt, Vector3.Up);

                        Matrix viewProj = worldMatrix * viewMatrix * projectionMatrix;


                        //do the effect

                        nEffect.CurrentTechnique = nEffect.Techniques["BasicTrail"];
                        // The shader takes one combined matrix. World is identity, so positions
                        // pass straight through view and projection.
                        nEffect.Parameters["WorldViewProj"].SetValue(viewProj);

                        foreach (EffectPass pass in nEffect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.TriangleStrip, _RenderVerts, 0, v - 2, _VertexDeclaration);
                        }
                    }
                    break;

                case 2:
                    if (nEffect != null)
                    {

                        GraphicsDevice device = Alletix.Instance.device;
                        GameTime gameTime = Alletix.Instance.gameTime;
                        Vector3 eyepoint = Alletix.Instance.graphics.eyePoint;
                        Vector3 lookAt = Alletix.Instance.graphics.lookAt;
                        float aspectRatio = (float)Alletix.Instance.device.Viewport.Width / (float)device.Viewport.Height;

                        //create the matrices


                        Matrix worldMatrix = Matrix.Identity;

                        Matrix projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Alletix.Instance.graphics.fov),
                                                aspectRatio, Alletix.Instance.graphics.near, Alletix.Instance.graphics.far);

                        Matrix viewMatrix = Matrix.CreateLookAt(eyepoint, lookAt, Vector3.Up);
                        Matrix viewProj = worldMatrix * viewMatrix * projectionMatrix;


                        //do the effect

                        nEffect.CurrentTechnique = nEffect.Techniques["HeatHaze"];
                        // HeatHaze names its matrix parameter WorldViewProjection, unlike
                        // BasicTrail's WorldViewProj, and also takes a fixed DistortionScale of
                        // 0.005.
                        nEffect.Parameters["WorldViewProjection"].SetValue(viewProj);

                        nEffect.Parameters["DistortionScale"].SetValue(0.005f);


                        foreach (EffectPass pass in nEffect.CurrentTechnique.Passes)
                        {
                            pass.Apply();
                            Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.TriangleStrip, _RenderVerts, 0, v - 2, _VertexDeclaration);
                        }
                    }
                    break;
            }

            // Restores standard alpha blending for later draws; the cull setting changed above is
            // left in place.
            Alletix.Instance.device.DepthStencilState = DepthStencilState.Default;
            Alletix.Instance.device.BlendState = BlendState.NonPremultiplied;
        }


        /// <summary>
        /// Copies each live pair from _VertPairs to the front of _RenderStack, clears the rest so
        /// Draw skips them, then orders the live part by TimeAdded.
        /// </summary>
        public void SortRenderList()
        {
            int cnt = 0;
            for (int i = 0; i < MAX_TRAIL_VERT_PAIRS; i++)
            {
                if (_VertPairs[i].IsAlive())
                {
                    _RenderStack[cnt] = _VertPairs[i];
                    cnt++;
                }
            }
            for (int i = cnt; i < MAX_TRAIL_VERT_PAIRS; i++)
                _RenderStack[i].Clear();
            if (cnt > 1)
            {

                // For each i, compares against every j and swaps when entry i was added later.
                // This O(n²) pass over cnt entries puts the largest TimeAdded first, so the strip
                // runs from the newest pair to the oldest.
                for (int i = 0; i < cnt; i++)
                {
                    for (int j = 0; j < cnt; j++)
                    {
                        if (j != i)
                        {
                            if (_RenderStack[i].TimeAdded > _RenderStack[j].TimeAdded)
                            {
                                temp = _RenderStack[i];
                                _RenderStack[i] = _RenderStack[j];
                                _RenderStack[j] = temp;
                            }
                        }
                    }
                }
            }
        }


    }

}
