// Stand-in for AssimpNet (not served here): reading and writing Wavefront OBJ, its one format:
// positions, normals, texture coordinates and faces. Materials and animations are not kept.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Assimp
{
    internal static class ObjFormat
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        /// <summary>
        /// Each object or group becomes a mesh of the root node; every face corner becomes a
        /// vertex, and polygons are split into triangles around their first corner.
        /// </summary>
        public static Scene Read(Stream stream)
        {
            var scene = new Scene { RootNode = new Node("Root") };
            var positions = new List<Vector3D>();
            var normals = new List<Vector3D>();
            var uvs = new List<Vector3D>();
            Mesh mesh = null;
            var name = "Mesh";
            var reader = new StreamReader(stream);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                switch (parts[0])
                {
                    case "v":
                        positions.Add(Vector(parts));
                        break;
                    case "vn":
                        normals.Add(Vector(parts));
                        break;
                    case "vt":
                        uvs.Add(new Vector3D(Number(parts, 1), Number(parts, 2), 0));
                        break;
                    case "o":
                    case "g":
                        name = parts.Length > 1 ? parts[1] : name;
                        mesh = null;
                        break;
                    case "f":
                        if (parts.Length < 4) break;
                        if (mesh == null)
                        {
                            mesh = new Mesh(name, PrimitiveType.Triangle);
                            scene.RootNode.MeshIndices.Add(scene.Meshes.Count);
                            scene.Meshes.Add(mesh);
                        }
                        var corners = parts.Skip(1).Select(c => AddCorner(mesh, c, positions, uvs, normals)).ToList();
                        // Polygons are always split into triangles here, whereas Assimp keeps them
                        // as polygons unless the Triangulate step is requested.
                        for (var i = 1; i + 1 < corners.Count; i++)
                            mesh.Indices.AddRange(new[] { corners[0], corners[i], corners[i + 1] });
                        break;
                }
            }
            return scene;
        }

        private static int AddCorner(Mesh mesh, string corner, List<Vector3D> positions, List<Vector3D> uvs, List<Vector3D> normals)
        {
            var refs = corner.Split('/');
            mesh.Vertices.Add(positions[Index(refs[0], positions.Count)]);
            if (refs.Length > 1 && refs[1].Length > 0)
                mesh.TextureCoordinateChannels[0].Add(uvs[Index(refs[1], uvs.Count)]);
            if (refs.Length > 2 && refs[2].Length > 0)
                mesh.Normals.Add(normals[Index(refs[2], normals.Count)]);
            return mesh.VertexCount - 1;
        }

        /// <summary>
        /// OBJ counts from 1; a negative reference counts back from the last element read.
        /// </summary>
        private static int Index(string reference, int count)
        {
            var index = int.Parse(reference, Invariant);
            return index < 0 ? count + index : index - 1;
        }

        private static float Number(string[] parts, int index) => parts.Length > index ? float.Parse(parts[index], Invariant) : 0;

        private static Vector3D Vector(string[] parts) => new Vector3D(Number(parts, 1), Number(parts, 2), Number(parts, 3));

        public static void Write(Scene scene, string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                writer.WriteLine("# Wavefront OBJ");
                var counts = new int[3];
                WriteNode(writer, scene, scene.RootNode, Matrix4x4.Identity, counts);
            }
        }

        private static void WriteNode(TextWriter writer, Scene scene, Node node, Matrix4x4 parentTransform, int[] counts)
        {
            if (node == null) return;
            var world = (node.Transform * parentTransform).ToNumerics();
            foreach (var meshIndex in node.MeshIndices)
            {
                var mesh = scene.Meshes[meshIndex];
                var uvs = mesh.TextureCoordinateChannels[0];
                var hasUVs = uvs.Count == mesh.VertexCount;
                var hasNormals = mesh.Normals.Count == mesh.VertexCount;
                writer.WriteLine("o " + (node.Name ?? mesh.Name));
                foreach (var v in mesh.Vertices)
                {
                    var p = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.X, v.Y, v.Z), world);
                    writer.WriteLine(string.Format(Invariant, "v {0:R} {1:R} {2:R}", p.X, p.Y, p.Z));
                }
                if (hasUVs)
                    foreach (var uv in uvs)
                        writer.WriteLine(string.Format(Invariant, "vt {0:R} {1:R}", uv.X, uv.Y));
                if (hasNormals)
                    foreach (var n in mesh.Normals)
                    {
                        var d = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.TransformNormal(new System.Numerics.Vector3(n.X, n.Y, n.Z), world));
                        writer.WriteLine(string.Format(Invariant, "vn {0:R} {1:R} {2:R}", d.X, d.Y, d.Z));
                    }
                for (var i = 0; i + 2 < mesh.Indices.Count; i += 3)
                {
                    var face = mesh.Indices.Skip(i).Take(3).Select(index =>
                        (counts[0] + index + 1) +
                        (hasUVs || hasNormals ? "/" + (hasUVs ? (counts[1] + index + 1).ToString(Invariant) : "") : "") +
                        (hasNormals ? "/" + (counts[2] + index + 1) : ""));
                    writer.WriteLine("f " + string.Join(" ", face));
                }
                counts[0] += mesh.VertexCount;
                if (hasUVs) counts[1] += mesh.VertexCount;
                if (hasNormals) counts[2] += mesh.VertexCount;
            }
            foreach (var child in node.Children)
                WriteNode(writer, scene, child, node.Transform * parentTransform, counts);
        }
    }
}
