/*
 * Holds mesh geometry as read-only lists under a uint id and computes an axis-aligned bounding box
 * from the positions at construction. Ids come from a static counter unless the caller supplies
 * one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Rendering.Common.Meshes
{
    public class MeshData : IMeshData
    {
        /// <summary>
        /// This counter is shared by all instances and is pre-incremented, so the first generated
        /// id is 1.
        /// </summary>
        private static uint nextId;

        public uint Id { get; }
        public IReadOnlyList<int> Indices { get; }
        public IReadOnlyList<Vector3> Positions { get; }
        public IReadOnlyList<Vector3> Normals { get; }
        public IReadOnlyList<Vector2> TextureCoordinates { get; }
        public IBoundingBox BoundingBox { get; private set; }
        public MeshData(IReadOnlyList<Vector3> positions,
            IReadOnlyList<Vector3> normals,
            IReadOnlyList<int> indices,
            IReadOnlyList<Vector2> textureCoordinates = null,
            uint? id = null)
        {
            // An explicit id is stored as given and does not advance the counter.
            if (id.HasValue)
                Id = id.Value;
            else
                Id = ++nextId;

            Indices = indices;
            Positions = positions;
            Normals = normals;
            // Missing texture coordinates become an empty list, so this property is never null.
            TextureCoordinates = textureCoordinates ?? new List<Vector2>();
            SetBoundingBox();
        }

        private void SetBoundingBox()
        {
            // The positions are scanned six times, once for each axis extreme. A non-null but
            // empty list makes Enumerable.Max throw InvalidOperationException, so construction
            // fails in that case.
            if (this.Positions != null)
            {
                var xMax = this.Positions.Select(v => v.X).Max();
                var yMax = this.Positions.Select(v => v.Y).Max();
                var zMax = this.Positions.Select(v => v.Z).Max();

                var xMin = this.Positions.Select(v => v.X).Min();
                var yMin = this.Positions.Select(v => v.Y).Min();
                var zMin = this.Positions.Select(v => v.Z).Min();


                // Max is passed first and Min second, matching the BoundingBox constructor.
                this.BoundingBox = new BoundingBox(new Vector3(xMax, yMax, zMax), new Vector3(xMin, yMin, zMin));
            }
            else
            {
                // Null positions yield a zero-size box at the origin.
                this.BoundingBox = new BoundingBox(Vector3.Zero, Vector3.Zero);
            }
        }
    }
}
