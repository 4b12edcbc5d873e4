/*
 * Stores an axis-aligned box by its Max and Min corners, derives per-axis extents from them, and
 * tests a ray against it. Intersect works one axis at a time. It computes the ray parameter at
 * each pair of opposite faces, keeps a running interval of these parameters, and returns false as
 * soon as two intervals fail to overlap.
 */
using System;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Common.Meshes
{
    public class BoundingBox : IBoundingBox
    {
        public float Length { get; }
        public float Height { get; }
        public float Width { get; }
        public Vector3 Size { get; }

        public Vector3 Max { get; }
        public Vector3 Min { get; }

        public BoundingBox(Vector3 max, Vector3 min)
        {
            this.Max = max;
            this.Min = min;

            // Example: max (2,5,1) and min (-1,3,4) give Length 3, Height 2 and Width 3. Abs keeps
            // the extents non-negative even when the corners are passed in swapped order.
            this.Length = Math.Abs(max.X - min.X);
            this.Height = Math.Abs(max.Y - min.Y);
            this.Width = Math.Abs(max.Z - min.Z);


            this.Size = new Vector3(Length, Height, Width);


        }
        public bool Intersect(Vector3 rayOrigin, Vector3 rayDirection)
        {
            // These are the ray parameters where the ray reaches the Min and Max X planes. The
            // swap below puts the smaller one first when the X direction is negative.
            var min = (Min.X - rayOrigin.X) / rayDirection.X;
            var max = (Max.X - rayOrigin.X) / rayDirection.X;

            if (min > max)
            {
                var temp = min;
                min = max;
                max = temp;
            }

            var min2 = (Min.Y - rayOrigin.Y) / rayDirection.Y;
            var max2 = (Max.Y - rayOrigin.Y) / rayDirection.Y;

            if (min2 > max2)
            {
                var temp = min2;
                min2 = max2;
                max2 = temp;
            }

            // If the X and Y parameter intervals are disjoint, the ray misses the box.
            if ((min > max2) || (min2 > max))
                return false;

            // The running interval narrows to the X/Y overlap, so the Z test below compares
            // against both axes at once.
            if (min2 > min)
                min = min2;

            if (max2 < max)
                max = max2;

            var min3 = (Min.Z - rayOrigin.Z) / rayDirection.Z;
            var max3 = (Max.Z - rayOrigin.Z) / rayDirection.Z;

            if (min3 > max3)
            {
                var temp = min3;
                min3 = max3;
                max3 = temp;
            }

            // The Z interval is only compared with the running interval, never merged into it.
            if ((min > max3) || (min3 > max))
                return false;

            return true;
        }
    }
}
