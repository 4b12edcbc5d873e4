// Stand-in for AssimpNet (not served here): its value types and enums.
using System;

namespace Assimp
{
    public struct Vector3D
    {
        public float X, Y, Z;

        public Vector3D(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }

    public struct Color4D
    {
        public float R, G, B, A;

        public Color4D(float r, float g, float b, float a)
        {
            R = r;
            G = g;
            B = b;
            A = a;
        }
    }

    public struct Quaternion
    {
        public float W, X, Y, Z;
    }

    public struct VectorKey
    {
        public double Time;
        public Vector3D Value;

        public VectorKey(double time, Vector3D value)
        {
            Time = time;
            Value = value;
        }
    }

    public struct QuaternionKey
    {
        public double Time;
        public Quaternion Value;

        public QuaternionKey(double time, Quaternion value)
        {
            Time = time;
            Value = value;
        }
    }

    /// <summary>
    /// A transform for column vectors: row A is the first row, and A4, B4 and C4 hold the
    /// translation. a * b is the transform that applies a first, then b.
    /// </summary>
    public struct Matrix4x4
    {
        public float A1, A2, A3, A4, B1, B2, B3, B4, C1, C2, C3, C4, D1, D2, D3, D4;

        public static Matrix4x4 Identity => FromNumerics(System.Numerics.Matrix4x4.Identity);

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b) => FromNumerics(a.ToNumerics() * b.ToNumerics());

        /// <summary>
        /// Splits the transform into scaling, rotation and translation; a shear is lost.
        /// </summary>
        public void Decompose(out Vector3D scaling, out Quaternion rotation, out Vector3D translation)
        {
            System.Numerics.Matrix4x4.Decompose(ToNumerics(), out var s, out var r, out var t);
            scaling = new Vector3D(s.X, s.Y, s.Z);
            rotation = new Quaternion { W = r.W, X = r.X, Y = r.Y, Z = r.Z };
            translation = new Vector3D(t.X, t.Y, t.Z);
        }

        /// <summary>
        /// The same transform for System.Numerics' row vectors: the transpose.
        /// </summary>
        internal System.Numerics.Matrix4x4 ToNumerics() => new System.Numerics.Matrix4x4(
            A1, B1, C1, D1,
            A2, B2, C2, D2,
            A3, B3, C3, D3,
            A4, B4, C4, D4);

        private static Matrix4x4 FromNumerics(System.Numerics.Matrix4x4 m) => new Matrix4x4
        {
            A1 = m.M11, A2 = m.M21, A3 = m.M31, A4 = m.M41,
            B1 = m.M12, B2 = m.M22, B3 = m.M32, B4 = m.M42,
            C1 = m.M13, C2 = m.M23, C3 = m.M33, C4 = m.M43,
            D1 = m.M14, D2 = m.M24, D3 = m.M34, D4 = m.M44,
        };
    }

    [Flags]
    public enum PrimitiveType
    {
        Point = 1,
        Line = 2,
        Triangle = 4,
        Polygon = 8,
    }

    public enum TextureType
    {
        None,
        Diffuse,
    }

    public enum TextureMapping
    {
        FromUV,
    }

    public enum AnimationBehaviour
    {
        Default,
        Constant,
    }

    /// <summary>
    /// The steps this stand-in carries out: polygons are always triangulated, and the left-handed
    /// conversion mirrors Z, negates V and reverses the winding, and a mesh without normals gets
    /// smoothed ones. The others are accepted and do nothing here.
    /// </summary>
    [Flags]
    public enum PostProcessSteps
    {
        None = 0,
        Triangulate = 1,
        MakeLeftHanded = 2,
        FlipUVs = 4,
        FlipWindingOrder = 8,
        GenerateSmoothNormals = 16,
        FindInstances = 1048576,
        OptimizeMeshes = 2097152,
    }

    public static class PostProcessPreset
    {
        public const PostProcessSteps TargetRealTimeFast = PostProcessSteps.Triangulate | PostProcessSteps.GenerateSmoothNormals;
        public const PostProcessSteps ConvertToLeftHanded = PostProcessSteps.MakeLeftHanded | PostProcessSteps.FlipUVs | PostProcessSteps.FlipWindingOrder;
    }
}
