using System;
using Microsoft.Xna.Framework;

/// <summary>
/// A 4x4 matrix for row vectors: a point is transformed as p * M, and the translation sits in
/// m41, m42 and m43, the same layout as the framework's Matrix.
/// </summary>
public struct XyMatrix
{
    public float m11, m12, m13, m14;
    public float m21, m22, m23, m24;
    public float m31, m32, m33, m34;
    public float m41, m42, m43, m44;

    public static implicit operator Matrix(XyMatrix m)
    {
        return new Matrix(m.m11, m.m12, m.m13, m.m14, m.m21, m.m22, m.m23, m.m24,
                          m.m31, m.m32, m.m33, m.m34, m.m41, m.m42, m.m43, m.m44);
    }

    public static implicit operator XyMatrix(Matrix m)
    {
        XyMatrix r;
        r.m11 = m.M11; r.m12 = m.M12; r.m13 = m.M13; r.m14 = m.M14;
        r.m21 = m.M21; r.m22 = m.M22; r.m23 = m.M23; r.m24 = m.M24;
        r.m31 = m.M31; r.m32 = m.M32; r.m33 = m.M33; r.m34 = m.M34;
        r.m41 = m.M41; r.m42 = m.M42; r.m43 = m.M43; r.m44 = m.M44;
        return r;
    }

    public void SetIdentity()
    {
        this = Matrix.Identity;
    }

    /// <summary>
    /// A matrix read with every value zero (a bone stored without one) becomes the identity.
    /// </summary>
    public void FixIfZeros()
    {
        if (m11 == 0 && m12 == 0 && m13 == 0 && m14 == 0 && m21 == 0 && m22 == 0 && m23 == 0 && m24 == 0 &&
            m31 == 0 && m32 == 0 && m33 == 0 && m34 == 0 && m41 == 0 && m42 == 0 && m43 == 0 && m44 == 0)
            SetIdentity();
    }

    /// <summary>
    /// The point with the translation applied.
    /// </summary>
    public Vector3 Transform(Vector3 v)
    {
        return new Vector3(v.X * m11 + v.Y * m21 + v.Z * m31 + m41,
                           v.X * m12 + v.Y * m22 + v.Z * m32 + m42,
                           v.X * m13 + v.Y * m23 + v.Z * m33 + m43);
    }

    /// <summary>
    /// The direction turned by the upper 3x3 part only, without the translation.
    /// </summary>
    public Vector3 Rotate(Vector3 v)
    {
        return new Vector3(v.X * m11 + v.Y * m21 + v.Z * m31,
                           v.X * m12 + v.Y * m22 + v.Z * m32,
                           v.X * m13 + v.Y * m23 + v.Z * m33);
    }

    /// <summary>
    /// this = this * m: the result applies this matrix first, then m.
    /// </summary>
    public void Multiply(XyMatrix m)
    {
        this = Matrix.Multiply(this, m);
    }

    public void SetScale(Vector3 scale)
    {
        this = Matrix.CreateScale(scale);
    }

    public void SetTrans(Vector3 pos)
    {
        m41 = pos.X;
        m42 = pos.Y;
        m43 = pos.Z;
    }

    /// <summary>
    /// Rotation from Euler angles in radians, about X, then Y, then Z.
    /// </summary>
    public void Build(Vector3 rotation)
    {
        this = Matrix.CreateRotationX(rotation.X) * Matrix.CreateRotationY(rotation.Y) * Matrix.CreateRotationZ(rotation.Z);
    }

    /// <summary>
    /// A rotation about Y that turns local forward (0,0,1) toward dir on the ground plane.
    /// </summary>
    public void OrientWithVector(Vector3 dir)
    {
        this = Matrix.CreateRotationY((float)Math.Atan2(dir.X, dir.Z));
    }
}
