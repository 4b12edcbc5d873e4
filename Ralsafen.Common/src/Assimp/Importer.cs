using Assimp;
using Assimp.Configs;
using Ralsafen.Common.Logging;
using Ralsafen.Interfaces;
using Ralsafen.Rendering.Common.Meshes;
using static Ralsafen.Rendering.Common.Rendering;
using Ralsafen.Rendering.Interfaces.Mesh;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Media;
using Color = System.Windows.Media.Color;
using Material = Assimp.Material;
using Mesh = Assimp.Mesh;
using Matrix4x4 = System.Numerics.Matrix4x4;
using IndexT = System.Int32;

namespace Ralsafen.Common.Assimp
{
    /// <summary>
    /// Imports geometry from an external model files.  The importer supports .DAE and .OBJ formats.
    /// </summary>
    public static class Importer
    {
        /// <summary>
        /// Cache of collapsed meshes, keyed by file name string or by embedded resource object.
        /// Entries are never removed, so a file changed on disk after its first load keeps
        /// returning the cached mesh.
        /// </summary>
        private static readonly Dictionary<object, IMeshData> LoadedMeshes = new Dictionary<object, IMeshData>();
        /// <summary>
        /// Parallel to LoadedMeshes under the same keys; all three dictionaries are filled together
        /// and must stay in step.
        /// </summary>
        private static readonly Dictionary<object, Color> LoadedColors = new Dictionary<object, Color>();
        /// <summary>
        /// Texture ids under the same keys; -1 is cached when the model had no diffuse texture.
        /// </summary>
        private static readonly Dictionary<object, int> LoadedTextures = new Dictionary<object, int>();

        /// <summary>
        /// Imports the geometry from specified DAE file.
        /// </summary>
        /// <param name="filename">Filename.</param>
        /// <param name="meshData">Collapsed array of vertices, normals and indices.</param>
        /// <param name="color">Color defined in the model data.</param>
        /// <param name="textureId">The texture ID.</param>
        public static void GetMesh(string filename, out IMeshData meshData, out Color color, out int textureId)
        {
            // A failed import still caches its result, a null mesh with black colour and texture
            // -1, so a bad file is not retried.
            if (!LoadedMeshes.ContainsKey(filename))
            {
                // File.OpenRead throws if the file is missing; nothing is cached in that case, so
                // a later call tries again.
                using (var fileStream = File.OpenRead(filename))
                {
                    var model = LoadAssimpModel(fileStream);
                    // The file name is passed so texture paths in the model can be resolved
                    // relative to the model's folder.
                    CollapseModel(model, filename, null, out meshData, out color, out textureId);
                }
                LoadedMeshes.Add(filename, meshData);
                LoadedColors.Add(filename, color);
                LoadedTextures.Add(filename, textureId);
            }
            else
            {
                meshData = LoadedMeshes[filename];
                color = LoadedColors[filename];
                textureId = LoadedTextures[filename];
            }
        }

        /// <summary>
        /// Imports the geometry from an embedded file.
        /// </summary>
        /// <param name="e">The embedded resource. Uses the file extension of the resource name to determine the model's format.</param>
        /// <param name="meshData">Collapsed array of vertices, normals and indices.</param>
        /// <param name="color">Color defined in the model data.</param>
        /// <param name="textureId">The texture ID.</param>
        public static void GetMesh(IEmbeddedResource e, out IMeshData meshData, out Color color, out int textureId)
        {
            // The key is the resource object itself, so two distinct resource instances for the
            // same file are loaded and cached separately.
            if (!LoadedMeshes.ContainsKey(e))
            {
                var model = LoadAssimpModel(e.Stream, e.FileFormat);
                // An empty file name makes CollapseModel resolve textures through the resource's
                // assembly instead of the file system.
                CollapseModel(model, "", e, out meshData, out color, out textureId);
                LoadedMeshes.Add(e, meshData);
                LoadedColors.Add(e, color);
                LoadedTextures.Add(e, textureId);
            }
            else
            {
                meshData = LoadedMeshes[e];
                color = LoadedColors[e];
                textureId = LoadedTextures[e];
            }
        }

        /// <summary>
        /// Returns null when the import throws; the exception message is logged and not rethrown.
        /// </summary>
        public static Scene LoadAssimpModel(Stream stream, string format = null)
        {
            // Streams that were read before are rewound, so a cached or reused resource stream
            // imports from its start.
            if (stream != null && stream.Position != 0)
            {
                stream.Position = 0;
            }
            Scene model = null;
            using (var context = new AssimpContext())
            {
                // Normals are smoothed across edges up to 66 degrees; sharper edges keep separate
                // normals.
                context.SetConfig(new NormalSmoothingAngleConfig(66f));
                try
                {
                    // Left-handed conversion matches the renderer's coordinate system; instance
                    // finding and mesh optimisation merge duplicate and small sub-meshes before
                    // collapsing.
                    var postProcessSteps = PostProcessPreset.TargetRealTimeFast
                      | PostProcessPreset.ConvertToLeftHanded
                      | PostProcessSteps.FindInstances // 1048576
                      | PostProcessSteps.OptimizeMeshes // 2097152
                      ;
                    // A null format lets Assimp detect the format from the stream contents.
                    model = context.ImportFileFromStream(stream, postProcessSteps, format);
                }
                catch (Exception e)
                {
                    Logging.Logging.Error(e.Message);
                }
            }

            return model;
        }

        /// <summary>
        /// Flattens every triangle sub-mesh of the scene into one vertex, normal, index and UV list
        /// in world space. Outputs stay null, black and -1 when the model is null.
        /// </summary>
        private static void CollapseModel(Scene model, string filename, IEmbeddedResource embedded,
            out IMeshData meshData, out Color color, out int textureId)
        {
            meshData = null;
            color = Colors.Black;
            textureId = -1;

            if (model == null)
            {
                return;
            }

            var meshVertices = new List<Vector3>();
            var meshNormals = new List<Vector3>();
            var meshIndices = new List<IndexT>();
            var textureCoordinates = new List<Vector2>(); // Track UV-coordinates
            var meshes = new List<Tuple<List<Vector3>, List<Vector3>, List<IndexT>, List<Vector2>>>();

            if (model.HasMaterials)
            {
                // Only the first material sets the colour, even when the sub-meshes use different
                // materials. Opacity 0.5 becomes alpha 128, and diffuse (1, 0.5, 0) becomes RGB
                // (255, 128, 0).
                var material = model.Materials.First();
                color = Color.FromArgb(
                    (byte)Convert.ToInt32(material.Opacity * 255),
                    (byte)Convert.ToInt32(material.ColorDiffuse.R * 255),
                    (byte)Convert.ToInt32(material.ColorDiffuse.G * 255),
                    (byte)Convert.ToInt32(material.ColorDiffuse.B * 255));

                // The texture may come from a different material than the colour; only the first
                // material with a diffuse texture is used.
                var diffuseMaterial = model.Materials.FirstOrDefault(m => m.HasTextureDiffuse);
                if (diffuseMaterial != null)
                {
                    var textureFile = diffuseMaterial.TextureDiffuse.FilePath;

                    if (!string.IsNullOrWhiteSpace(filename))
                    {
                        var path = Path.GetDirectoryName(filename);
                        // Model texture paths use forward slashes, which are turned into Windows
                        // separators before being joined to the model's folder.
                        textureFile = textureFile.Replace("/", "\\");

                        filename = Path.Combine(path, textureFile);
                        textureId = TextureManager.AddTexture(filename);
                    }
                    else if (embedded != null)
                    {
                        // Manifest resource names use dots in place of folders, so a texture path
                        // "tex/a.png" becomes "tex.a.png".
                        textureFile = textureFile.Replace("/", ".");
                        // Strips the file name from the resource name to leave the namespace
                        // prefix that holds the texture resource.
                        var path = embedded.ResourceName.Replace(embedded.Filename, "");
                        textureId = TextureManager.AddTexture(textureFile,
                            embedded.Assembly, path);
                    }
                }
            }

            if (model.HasMeshes)
            {
                foreach (var mesh in model.Meshes)
                {
                    // Lines and points are skipped and logged. They hold a null place, so later
                    // meshes keep their index, and their vertices are left out.
                    if (mesh.PrimitiveType != PrimitiveType.Triangle)
                    {
                        Logging.Logging.Error($"Mesh primitive type not supported: {mesh.PrimitiveType}");
                        meshes.Add(null);
                        continue;
                    }

                    var meshVert = new List<Vector3>();
                    var meshNorm = new List<Vector3>();
                    var texCoords = new List<Vector2>();

                    for (var index = 0; index < mesh.VertexCount; index++)
                    {
                        meshVert.Add(new Vector3(mesh.Vertices[index].X, mesh.Vertices[index].Y, mesh.Vertices[index].Z));
                        // A mesh without normals adds none, and then the combined normal list will
                        // be shorter than the vertex list.
                        if (mesh.HasNormals)
                        {
                            meshNorm.Add(new Vector3(mesh.Normals[index].X, mesh.Normals[index].Y, mesh.Normals[index].Z));
                        }
                    }

                    // Store UV-coordinates (TexCoords)
                    // https://github.com/assimp/assimp/issues/4816
                    // https://github.com/assimp/assimp/discussions/6058
                    // https://github.com/assimp/assimp/issues/3420#issuecomment-621844926
                    if (mesh.TextureCoordinateChannelCount > 0 && mesh.TextureCoordinateChannels != null
                                                               && mesh.TextureCoordinateChannels.Any())
                    {
                        var uvChannel = mesh.TextureCoordinateChannels.First(); // Use first channel
                        // UVs are kept only when the channel has one entry per vertex; otherwise
                        // this mesh adds none.
                        if (uvChannel.Count == mesh.VertexCount)
                        {
                            for (var index = 0; index < mesh.VertexCount; index++)
                            {
                                var uv = new Vector2(uvChannel[index].X, uvChannel[index].Y);
                                texCoords.Add(uv);
                            }
                        }
                    }

                    // The tuple's position in the list must match the mesh's index in
                    // model.Meshes, because nodes refer to meshes by that index.
                    var m = new Tuple<List<Vector3>, List<Vector3>, List<int>, List<Vector2>>(
                        meshVert, meshNorm, mesh.GetIndices().ToList(), texCoords);
                    meshes.Add(m);
                }
            }

            // Counts vertices already emitted, so each sub-mesh's indices are rebased into the
            // combined vertex list.
            var offset = 0;
            CreateTransformedMeshes(model.RootNode, ref offset, meshes,
                meshVertices, meshNormals, meshIndices, textureCoordinates);

            // UVs are passed on only if every emitted vertex got one; a single mesh without UVs
            // drops them for the whole model.
            var hasUV = textureCoordinates.Count == meshVertices.Count;
            meshData = new MeshData(meshVertices, meshNormals, meshIndices, hasUV ? textureCoordinates : null);
        }

        /// <summary>
        /// Amalgamates the sub-meshes contained in the model, taking into account the
        /// model hierarchy and the sub-mesh transforms.
        /// </summary>
        /// <param name="node">Current node</param>
        /// <param name="offset">Current transformed vertex offset (index).</param>
        /// <param name="meshes">All of the sub-meshes in the model, stored as tuples containing vertices, normals, and indices.</param>
        /// <param name="transformedVertices">Transformed vertices.</param>
        /// <param name="transformedNormals">Transformed normals.</param>
        /// <param name="transformedindices">Transformed indices.</param>
        /// <param name="textureCoordinates">UV-coordinates (TexCoords).</param>
        private static void CreateTransformedMeshes(Node node, ref int offset,
            List<Tuple<List<Vector3>, List<Vector3>, List<IndexT>, List<Vector2>>> meshes,
            List<Vector3> transformedVertices, List<Vector3> transformedNormals, List<int> transformedindices, List<Vector2> textureCoordinates)
        {
            // Walks the node tree depth-first. Every sub-mesh a node refers to is emitted once per
            // reference, baked with that node's world transform.
            if (node == null)
            {
                return;
            }

            // Collapse the hierarchy of transforms attached to this node
            var aTransform = node.Transform;
            // Composes the node's transform with each ancestor's up to the root to get the world
            // transform. The world transform is recomputed for every node instead of being passed
            // down the recursion.
            var parent = node.Parent;
            while (parent != null)
            {
                aTransform *= parent.Transform;
                parent = parent.Parent;
            }

            // Assimp matrices are stored with rows and columns the other way round from
            // System.Numerics, so the matrix is transposed here: A4 through C4, the translation,
            // go to M41 through M43.
            var localTransform = new Matrix4x4
            {
                M11 = aTransform.A1,
                M21 = aTransform.A2,
                M31 = aTransform.A3,
                M41 = aTransform.A4,
                M12 = aTransform.B1,
                M22 = aTransform.B2,
                M32 = aTransform.B3,
                M42 = aTransform.B4,
                M13 = aTransform.C1,
                M23 = aTransform.C2,
                M33 = aTransform.C3,
                M43 = aTransform.C4,
                M14 = aTransform.D1,
                M24 = aTransform.D2,
                M34 = aTransform.D3,
                M44 = aTransform.D4
            };

            if (node.HasMeshes)
            {
                foreach (var meshIndex in node.MeshIndices)
                {
                    // Throws if the node names a mesh index past the collected list.
                    var original = meshes[meshIndex]; // Sub-mesh of the full model
                    if (original == null) continue; // a skipped line or point mesh

                    // Apply the local transform to the vertices of the sub-mesh
                    Matrix4x4.Decompose(localTransform, out var scale, out var rotation, out var translation);
                    foreach (var vertex in original.Item1)
                    {
                        var transformedVertex = Vector3.Transform(vertex, localTransform);
                        transformedVertices.Add(transformedVertex);
                    }

                    // Apply the local transform to the normals of the sub-mesh
                    foreach (var normal in original.Item2)
                    {
                        // Normals get only the rotation part, so translation and non-uniform scale
                        // do not skew them; the result is renormalised.
                        var transformedNormal = Vector3.Normalize(Vector3.Transform(normal, rotation));
                        transformedNormals.Add(transformedNormal);
                    }

                    // Apply the local transform to the indices of the sub-mesh
                    foreach (var index in original.Item3)
                    {
                        // For example, if 8 vertices were already emitted, local index 2 becomes
                        // 10.
                        transformedindices.Add(index + offset);
                    }

                    // Add UV-coordinates
                    foreach (var coord in original.Item4)
                    {
                        textureCoordinates.Add(coord);
                    }

                    // Grows by the vertex count, not the normal count, because indices refer to
                    // vertices.
                    offset += original.Item1.Count;
                }
            }

            // Recursion
            if (node.HasChildren)
            {
                for (var ii = 0; ii < node.ChildCount; ++ii)
                {
                    CreateTransformedMeshes(node.Children[ii], ref offset,
                        meshes, transformedVertices, transformedNormals, transformedindices, textureCoordinates);
                }
            }
        }

    }
}
