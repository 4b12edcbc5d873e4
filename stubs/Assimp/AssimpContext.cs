// Stand-in for AssimpNet (not served here): imports and exports Wavefront OBJ, the one format it
// knows, through the calls the importer and exporter make.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using Assimp.Configs;

namespace Assimp
{
    public class AssimpContext : IDisposable
    {
        private static readonly ExportFormatDescription Obj = new ExportFormatDescription("obj", "Wavefront OBJ", "obj");
        private readonly Dictionary<string, PropertyConfig> configs = new Dictionary<string, PropertyConfig>();

        public void SetConfig(PropertyConfig config)
        {
            configs[config.Name] = config;
        }

        /// <summary>
        /// Only OBJ is listed here, unlike AssimpNet, whose native library reports many export
        /// formats.
        /// </summary>
        public ExportFormatDescription[] GetSupportedExportFormats() => new[] { Obj };

        /// <summary>
        /// Reads an OBJ model; formatHint, when given, must name OBJ.
        /// </summary>
        public Scene ImportFileFromStream(Stream stream, PostProcessSteps postProcessFlags, string formatHint = null)
        {
            // Any hint other than OBJ throws NotSupportedException here; AssimpNet takes the hint
            // as a file extension and reads any format its native library supports.
            if (formatHint != null && !string.Equals(formatHint.TrimStart('.'), Obj.FileExtension, StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("Only Wavefront OBJ can be imported, not " + formatHint);
            var scene = ObjFormat.Read(stream);
            foreach (var mesh in scene.Meshes)
                PostProcess(mesh, postProcessFlags);
            return scene;
        }

        /// <summary>
        /// Writes the scene with each node's world transform applied to its meshes; returns false
        /// for a format other than OBJ.
        /// </summary>
        public bool ExportFile(Scene scene, string fileName, string exportFormatId, PostProcessSteps preProcessing)
        {
            // preProcessing is ignored here, whereas AssimpNet applies those steps to the scene
            // before it exports.
            if (exportFormatId != Obj.FormatId) return false;
            ObjFormat.Write(scene, fileName);
            return true;
        }

        private void PostProcess(Mesh mesh, PostProcessSteps steps)
        {
            if (steps.HasFlag(PostProcessSteps.GenerateSmoothNormals) && !mesh.HasNormals)
                GenerateSmoothNormals(mesh, configs.TryGetValue("NormalSmoothingAngle", out var config) ? ((NormalSmoothingAngleConfig)config).Value : 175f);
            if (steps.HasFlag(PostProcessSteps.MakeLeftHanded))
            {
                Mirror(mesh.Vertices);
                Mirror(mesh.Normals);
            }
            if (steps.HasFlag(PostProcessSteps.FlipUVs))
            {
                var uvs = mesh.TextureCoordinateChannels[0];
                for (var i = 0; i < uvs.Count; i++)
                    uvs[i] = new Vector3D(uvs[i].X, -uvs[i].Y, uvs[i].Z);
            }
            if (steps.HasFlag(PostProcessSteps.FlipWindingOrder))
            {
                for (var i = 0; i + 2 < mesh.Indices.Count; i += 3)
                {
                    var second = mesh.Indices[i + 1];
                    mesh.Indices[i + 1] = mesh.Indices[i + 2];
                    mesh.Indices[i + 2] = second;
                }
            }
        }

        /// <summary>
        /// Gives each vertex the average of the normals of the faces that meet at its position,
        /// taking only those within maxAngle degrees of the normal of its own face.
        /// </summary>
        private static void GenerateSmoothNormals(Mesh mesh, float maxAngle)
        {
            var faceNormals = new List<Vector3>();
            var ownFace = Enumerable.Repeat(-1, mesh.VertexCount).ToArray();
            var facesAt = new Dictionary<Vector3, List<int>>();
            for (var face = 0; face * 3 + 2 < mesh.Indices.Count; face++)
            {
                var corners = mesh.Indices.GetRange(face * 3, 3);
                var a = Position(mesh, corners[0]);
                var normal = Vector3.Cross(Position(mesh, corners[1]) - a, Position(mesh, corners[2]) - a);
                faceNormals.Add(normal == Vector3.Zero ? normal : Vector3.Normalize(normal));
                foreach (var corner in corners)
                {
                    if (ownFace[corner] < 0) ownFace[corner] = face;
                    if (!facesAt.TryGetValue(Position(mesh, corner), out var faces))
                        facesAt[Position(mesh, corner)] = faces = new List<int>();
                    faces.Add(face);
                }
            }
            var minCos = (float)Math.Cos(maxAngle * Math.PI / 180);
            for (var vertex = 0; vertex < mesh.VertexCount; vertex++)
            {
                var sum = Vector3.Zero;
                if (ownFace[vertex] >= 0)
                    foreach (var face in facesAt[Position(mesh, vertex)])
                        if (Vector3.Dot(faceNormals[face], faceNormals[ownFace[vertex]]) >= minCos)
                            sum += faceNormals[face];
                var n = sum == Vector3.Zero ? sum : Vector3.Normalize(sum);
                mesh.Normals.Add(new Vector3D(n.X, n.Y, n.Z));
            }
        }

        private static Vector3 Position(Mesh mesh, int vertex) =>
            new Vector3(mesh.Vertices[vertex].X, mesh.Vertices[vertex].Y, mesh.Vertices[vertex].Z);

        private static void Mirror(List<Vector3D> vectors)
        {
            for (var i = 0; i < vectors.Count; i++)
                vectors[i] = new Vector3D(vectors[i].X, vectors[i].Y, -vectors[i].Z);
        }

        public void Dispose()
        {
        }
    }
}

namespace Assimp.Configs
{
    public abstract class PropertyConfig
    {
        protected PropertyConfig(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// The largest angle, in degrees, between faces whose normals are smoothed together.
    /// </summary>
    public class NormalSmoothingAngleConfig : PropertyConfig
    {
        public NormalSmoothingAngleConfig(float maxAngle) : base("NormalSmoothingAngle")
        {
            Value = maxAngle;
        }

        public float Value { get; }
    }
}
