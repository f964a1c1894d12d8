/*
 * Box geometry: XyBBX stores a box as a top face and a bottom face of four corners each. It can
 * grow to enclose points or other boxes, be transformed by a matrix, be drawn as a wireframe, and
 * be tested for overlap. For overlap tests and midpoints, a box is reduced to an XyMinMaxBBX, an
 * axis-aligned min/max pair, so the test compares axis-aligned hulls even when the corners have
 * been rotated. XyVertex and XyTri are plain records with in-place setters, and transforms and box
 * builds are counted in the shared Alletix diagnostics.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public struct XyVertex
{
    /// <summary>
    /// Being a struct method, Set changes only the variable it is called on, not a copy returned
    /// from a collection.
    /// </summary>
    public void Set(float px, float py, float pz, float nx, float ny, float nz, float u, float v)
    {
        point.X = px; point.Y = py; point.Z = pz;
        normal.X = nx; normal.Y = ny; normal.Z = nz;
        uv.X = u; uv.Y = v;
    }

    public Vector3 point;
    public Vector3 normal;
    public Vector2 uv;
}

public struct XyTri
{
    public void Set(int p1, int p2, int p3)
    {
        v1 = p1;
        v2 = p2;
        v3 = p3;
    }

    public int v1;
    public int v2;
    public int v3;
}

public struct XyBBXFace
{
    public void Set(Vector3 pp1, Vector3 pp2, Vector3 pp3, Vector3 pp4)
    {
        p1 = pp1; p2 = pp2; p3 = pp3; p4 = pp4;
    }

    public Vector3 p1;
    public Vector3 p2;
    public Vector3 p3;
    public Vector3 p4;
}

public struct XyMinMaxBBX
{
    public Vector3 Min;
    public Vector3 Max;

    /// <summary>
    /// Set discards any previous extents and rebuilds them from the eight corners of bbx.
    /// </summary>
    public void Set(XyBBX bbx)
    {
        BuildFromBBX(bbx);
    }

    private void BuildFromBBX(XyBBX bbx)
    {
        // The extents start inverted, so the first corner added sets both Min and Max on every
        // axis. Corners beyond ±100000 are the limit of this starting range.
        Min.X = 100000f;
        Min.Y = 100000f;
        Min.Z = 100000f;
        Max.X = -100000f;
        Max.Y = -100000f;
        Max.Z = -100000f;

        AddVertToBox(bbx.topFace.p1);
        AddVertToBox(bbx.topFace.p2);
        AddVertToBox(bbx.topFace.p3);
        AddVertToBox(bbx.topFace.p4);

        AddVertToBox(bbx.bottomFace.p1);
        AddVertToBox(bbx.bottomFace.p2);
        AddVertToBox(bbx.bottomFace.p3);
        AddVertToBox(bbx.bottomFace.p4);
    }

    /// <summary>
    /// Two boxes are apart only if some axis separates them; bounds that merely touch count as a
    /// hit. For example, A.Max.X = 1 and B.Min.X = 1 passes the X test.
    /// </summary>
    public bool CheckCollision(XyMinMaxBBX Box)
    {
        if (Min.Z > Box.Max.Z) return (false);
        if (Max.Z < Box.Min.Z) return (false);

        if (Min.X > Box.Max.X) return (false);
        if (Max.X < Box.Min.X) return (false);

        if (Min.Y > Box.Max.Y) return (false);
        if (Max.Y < Box.Min.Y) return (false);

        return (true);
    }

    private void AddVertToBox(Vector3 p)
    {
        if (p.X > Max.X) Max.X = p.X;
        if (p.Y > Max.Y) Max.Y = p.Y;
        if (p.Z > Max.Z) Max.Z = p.Z;
        if (p.X < Min.X) Min.X = p.X;
        if (p.Y < Min.Y) Min.Y = p.Y;
        if (p.Z < Min.Z) Min.Z = p.Z;
    }
}

public struct XyBBX
{
    public XyBBXFace topFace;
    public XyBBXFace bottomFace;
    public bool isActive;

    public void SetActive(bool b)
    {
        isActive = b;
    }

    /// <summary>
    /// Returns a new box and leaves this one unchanged; an inactive box yields a default box with
    /// all corners at zero and isActive false.
    /// </summary>
    public XyBBX transform(XyMatrix mat)
    {
        XyBBX retVal = new XyBBX();

        if (!isActive)
        {
            return retVal;
        }

        retVal.topFace.p1 = mat.Transform(topFace.p1);
        retVal.topFace.p2 = mat.Transform(topFace.p2);
        retVal.topFace.p3 = mat.Transform(topFace.p3);
        retVal.topFace.p4 = mat.Transform(topFace.p4);

        retVal.bottomFace.p1 = mat.Transform(bottomFace.p1);
        retVal.bottomFace.p2 = mat.Transform(bottomFace.p2);
        retVal.bottomFace.p3 = mat.Transform(bottomFace.p3);
        retVal.bottomFace.p4 = mat.Transform(bottomFace.p4);

        // One box transform counts as eight vertex transforms in the diagnostics.
        ALLETIX.Alletix.Instance.diagnostics.nbrBoneVertTransforms += 8;

        retVal.isActive = isActive;
        return (retVal);
    }

    public Vector3 getMidPoint()
    {
        XyMinMaxBBX mbx = new XyMinMaxBBX();
        mbx.Set(this);
        // The midpoint is half the extent added to Min: with Min (0,0,0) and Max (2,4,6) it gives
        // (1,2,3).
        Vector3 p = ((mbx.Max - mbx.Min) * 0.5f) + mbx.Min;
        return (p);
    }

    public void draw(BasicEffect eff)
    {
        draw(eff, new Vector3(1, 1, 0));
    }

    /// <summary>
    /// Rebuilds View and Projection from the global camera and viewport on every call and leaves
    /// World as the effect already has it, so the corners are drawn as given.
    /// </summary>
    public void draw(BasicEffect eff, Vector3 color)
    {
        if (!isActive)
        {
            return;
        }

        Vector3 eyePoint = ALLETIX.Alletix.Instance.graphics.eyePoint;
        Vector3 lookAt = ALLETIX.Alletix.Instance.graphics.lookAt;

        var vp = ALLETIX.Alletix.Instance.device.Viewport;
        float aspectRatio = (float)vp.Width / (float)ALLETIX.Alletix.Instance.device.Viewport.Height;

        var basicEffect = eff;

        basicEffect.View = Matrix.CreateLookAt(eyePoint, lookAt, Vector3.Up);
        basicEffect.Projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(ALLETIX.Alletix.Instance.graphics.fov),
                                    aspectRatio,
                                    ALLETIX.Alletix.Instance.graphics.near,
                                    ALLETIX.Alletix.Instance.graphics.far);

        basicEffect.TextureEnabled = false;
        basicEffect.DiffuseColor = color;
        basicEffect.DirectionalLight0.Enabled = false;


        foreach (EffectPass pass in basicEffect.CurrentTechnique.Passes)
        {
            pass.Apply();

            // The line list pairs consecutive vertices, so eight vertices make four segments per
            // call, and the three calls draw all twelve edges.
            var draw = new Vector3[8];

            // Top 
            draw[0] = topFace.p1;
            draw[1] = topFace.p2;
            draw[2] = topFace.p2;
            draw[3] = topFace.p3;
            draw[4] = topFace.p3;
            draw[5] = topFace.p4;
            draw[6] = topFace.p4;
            draw[7] = topFace.p1;
            ALLETIX.Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.LineList, draw, 0, 4, ALLETIX.Alletix.Instance.graphics.P_VertexDeclaration);

            // Bottom
            draw[0] = bottomFace.p1;
            draw[1] = bottomFace.p2;
            draw[2] = bottomFace.p2;
            draw[3] = bottomFace.p3;
            draw[4] = bottomFace.p3;
            draw[5] = bottomFace.p4;
            draw[6] = bottomFace.p4;
            draw[7] = bottomFace.p1;
            ALLETIX.Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.LineList, draw, 0, 4, ALLETIX.Alletix.Instance.graphics.P_VertexDeclaration);

            // Sides
            draw[0] = topFace.p1;
            draw[1] = bottomFace.p1;
            draw[2] = topFace.p2;
            draw[3] = bottomFace.p2;
            draw[4] = topFace.p3;
            draw[5] = bottomFace.p3;
            draw[6] = topFace.p4;
            draw[7] = bottomFace.p4;
            ALLETIX.Alletix.Instance.device.DrawUserPrimitives(PrimitiveType.LineList, draw, 0, 4, ALLETIX.Alletix.Instance.graphics.P_VertexDeclaration);

        }
    }

    public void addBBX(XyBBX bbx)
    {
        addPoint(bbx.topFace.p1);
        addPoint(bbx.topFace.p2);
        addPoint(bbx.topFace.p3);
        addPoint(bbx.topFace.p4);
        addPoint(bbx.bottomFace.p1);
        addPoint(bbx.bottomFace.p2);
        addPoint(bbx.bottomFace.p3);
        addPoint(bbx.bottomFace.p4);
        ALLETIX.Alletix.Instance.diagnostics.nbrBBXBuilds += 1;
    }

    /// <summary>
    /// Each face's corners share their values on each axis. p1 and p2 hold the low X and p3 and p4
    /// the high X; the bottom face holds the low Y and the top face the high Y; p2 and p3 hold the
    /// low Z and p1 and p4 the high Z. Growing one side sets all four corners on that side
    /// together, which keeps the faces consistent.
    /// </summary>
    public void addPoint(Vector3 v)
    {
        if ((v.X < topFace.p1.X) ||
            (v.X < topFace.p2.X) ||
            (v.X < bottomFace.p1.X) ||
            (v.X < bottomFace.p2.X))
        {
            topFace.p1.X = v.X;
            topFace.p2.X = v.X;
            bottomFace.p1.X = v.X;
            bottomFace.p2.X = v.X;
        }

        if ((v.X > topFace.p3.X) ||
            (v.X > topFace.p4.X) ||
            (v.X > bottomFace.p3.X) ||
            (v.X > bottomFace.p4.X))
        {
            topFace.p3.X = v.X;
            topFace.p4.X = v.X;
            bottomFace.p3.X = v.X;
            bottomFace.p4.X = v.X;
        }

        if ((v.Y < bottomFace.p1.Y) ||
            (v.Y < bottomFace.p4.Y) ||
            (v.Y < bottomFace.p2.Y) ||
            (v.Y < bottomFace.p3.Y))
        {
            bottomFace.p1.Y = v.Y;
            bottomFace.p4.Y = v.Y;
            bottomFace.p2.Y = v.Y;
            bottomFace.p3.Y = v.Y;
        }

        if ((v.Y > topFace.p1.Y) ||
            (v.Y > topFace.p2.Y) ||
            (v.Y > topFace.p3.Y) ||
            (v.Y > topFace.p4.Y))
        {
            topFace.p1.Y = v.Y;
            topFace.p2.Y = v.Y;
            topFace.p3.Y = v.Y;
            topFace.p4.Y = v.Y;
        }

        if ((v.Z < topFace.p2.Z) ||
            (v.Z < topFace.p3.Z) ||
            (v.Z < bottomFace.p2.Z) ||
            (v.Z < bottomFace.p3.Z))
        {
            topFace.p2.Z = v.Z;
            topFace.p3.Z = v.Z;
            bottomFace.p2.Z = v.Z;
            bottomFace.p3.Z = v.Z;
        }

        if ((v.Z > topFace.p1.Z) ||
            (v.Z > topFace.p4.Z) ||
            (v.Z > bottomFace.p1.Z) ||
            (v.Z > bottomFace.p4.Z))
        {
            topFace.p1.Z = v.Z;
            topFace.p4.Z = v.Z;
            bottomFace.p1.Z = v.Z;
            bottomFace.p4.Z = v.Z;
        }
    }

    /// <summary>
    /// The box starts inverted, with each low side at +1000 and each high side at -1000. The first
    /// addPoint therefore collapses it onto that point: after init, addPoint(0,0,0) sets every
    /// coordinate to 0.
    /// </summary>
    public void init()
    {
        topFace.p1 = new Vector3(1000, -1000, -1000);
        topFace.p2 = new Vector3(1000, -1000, 1000);
        topFace.p4 = new Vector3(-1000, -1000, -1000);
        topFace.p3 = new Vector3(-1000, -1000, 1000);
        bottomFace.p1 = new Vector3(1000, 1000, -1000);
        bottomFace.p2 = new Vector3(1000, 1000, 1000);
        bottomFace.p4 = new Vector3(-1000, 1000, -1000);
        bottomFace.p3 = new Vector3(-1000, 1000, 1000);
    }

    /// <summary>
    /// Both boxes are reduced to min/max hulls first, so rotated corners are compared as their
    /// axis-aligned bounds.
    /// </summary>
    public bool checkCollision(XyBBX bbx)
    {
        XyMinMaxBBX mb1 = new XyMinMaxBBX();
        XyMinMaxBBX mb2 = new XyMinMaxBBX();

        mb1.Set(this);
        mb2.Set(bbx);

        return (mb1.CheckCollision(mb2));
    }
}
