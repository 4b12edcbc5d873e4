/*
 * Geometry helpers on System.Numerics types: a ray-triangle hit test, and conversion of a pose
 * (position plus orientation matrix) between world space and a parent's local space. The two
 * conversions undo each other when the orientation matrices carry no translation.
 */
using System.Numerics;


namespace Ralsafen.Common
{
    public class MathFunctions
    {
        private static float Epsilon = 1e-10f;

        /// <summary>
        /// Möller–Trumbore test. A near-zero a means the ray runs parallel to the plane, u and v
        /// are barycentric weights that must stay inside the triangle, and the last dot product is
        /// the distance t along the direction. Example: triangle (0,0,0),(1,0,0),(0,1,0), origin
        /// (0.25,0.25,1) and direction (0,0,-1) give a=1, u=0.25, v=0.25, t=1 and hit
        /// (0.25,0.25,0).
        /// </summary>
        public static bool Intersect(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 rayOrigin, Vector3 rayDirection, out Vector3 hit)
        {
            hit = Vector3.Zero;
            var e1 = p2 - p1;
            var e2 = p3 - p1;
            var q = Vector3.Cross(rayDirection, e2);
            var a = Vector3.Dot(e1, q);

            if ((a > -MathFunctions.Epsilon) && (a < MathFunctions.Epsilon))
                return false;

            float f = 1F / a;
            var s = rayOrigin - p1;
            float u = Vector3.Dot(s, q) * f;

            if ((u < 0.0) || (u > 1.0))
                return false;

            var r = Vector3.Cross(s, e1);
            float v = Vector3.Dot(rayDirection, r) * f;

            if ((v < 0.0) || (u + v > 1.0))
                return false;

            // hit is set before the distance check, so it keeps this point even when the triangle
            // lies behind the origin and false is returned.
            hit = p1 + u * e1 + v * e2;

            if (Vector3.Dot(e2, r) * f > MathFunctions.Epsilon)
                return true;

            return false;
        }


        /// <summary>
        /// With row vectors, orientation times translation rotates and then moves. The child's
        /// world matrix times the parent's inverse gives the local matrix, whose translation row
        /// M41–M43 becomes localPosition and is then zeroed. Example: a parent at (10,0,0) with
        /// identity orientation and a child at (11,2,3) give local (1,2,3).
        /// </summary>
        public static void GlobalToLocal(Vector3 globalParentPosition, Matrix4x4 globalParentOrientation,
               Vector3 globalPosition, Matrix4x4 globalOrientation,
               out Vector3 localPosition, out Matrix4x4 localOrientation)
        {
            var globalParent = globalParentOrientation * Matrix4x4.CreateTranslation(globalParentPosition);
            var global = globalOrientation * Matrix4x4.CreateTranslation(globalPosition);
            Matrix4x4.Invert(globalParent, out var inverse);

            var local = global * inverse;

            localPosition = new Vector3(local.M41, local.M42, local.M43);
            local.M41 = 0;
            local.M42 = 0;
            local.M43 = 0;
            localOrientation = local;
        }

        public static void LocalToGlobal(Vector3 localPosition, Matrix4x4 localOrientation,
                                         Vector3 globalParentPosition, Matrix4x4 globalParentOrientation,
                                         out Vector3 globalPosition, out Matrix4x4 globalOrientation)
        {
            // TransformNormal applies only the parent's rotation, so the offset is rotated before
            // the parent position is added.
            globalOrientation = localOrientation * globalParentOrientation;
            globalPosition = Vector3.TransformNormal(localPosition, globalParentOrientation) + globalParentPosition;
        }
    }
}
