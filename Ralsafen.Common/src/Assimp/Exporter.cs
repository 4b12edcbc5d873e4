/*
 * Writes a set of mesh objects, with optional per-object keyframe animations, to a file in
 * whatever format the Assimp library exports for the file name's extension. ExportScene first
 * writes each referenced texture's bytes to its own file beside the target. It then builds one
 * material and one mesh per distinct geometry, colour and texture through CreateAssimpMesh, which
 * records each mesh in a lookup keyed by MeshKey. One node per object then points at its shared
 * mesh by index and carries the object's transform after ToRightHandedYup, whose Z mirroring
 * matches the Z negation applied to vertices. Failures are logged instead of thrown, and the
 * caller gets no result back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Numerics;
using Assimp;
using Ralsafen.Common.Logging;
using static Ralsafen.Rendering.Common.Rendering;
using Ralsafen.Rendering.Interfaces.Mesh;
using Matrix4x4 = System.Numerics.Matrix4x4;
using AssimpMatrix4x4 = Assimp.Matrix4x4;
using Quaternion = Assimp.Quaternion;

namespace Ralsafen.Common.Assimp
{
    public static class Exporter
    {
        /// <summary>
        /// Opens a new Assimp context on every read and returns the bare extensions without a
        /// leading dot, the form ExportScene prefixes with a dot when matching.
        /// </summary>
        public static IList<string> GetSupportedExportFormats
        {
            get
            {
                using (AssimpContext ctx = new AssimpContext())
                {
                    ExportFormatDescription[] formats = ctx.GetSupportedExportFormats();
                    return formats.Select(s => s.FileExtension).ToList();
                }
            }
        }

        /// <summary>
        /// Transpose a Matrix4 and swap its Y and Z axes.
        /// </summary>
        private static AssimpMatrix4x4 ToRightHandedZup(Matrix4x4 transformation)
        {
            // Row B of the result is built from the source's third column and row C from its
            // second, and within each row the second and third entries trade places, so Y and Z
            // swap in both the basis and the components.
            return new AssimpMatrix4x4
            {
                A1 = transformation.M11,
                A2 = transformation.M31,
                A3 = transformation.M21,
                A4 = transformation.M41,
                B1 = transformation.M13,
                B2 = transformation.M33,
                B3 = transformation.M23,
                B4 = transformation.M43,
                C1 = transformation.M12,
                C2 = transformation.M32,
                C3 = transformation.M22,
                C4 = transformation.M42,
                D1 = transformation.M14,
                D2 = transformation.M34,
                D3 = transformation.M24,
                D4 = transformation.M44
            };
        }

        /// <summary>
        ///     Change chirality to Y-Up. Note: Still transposing matrix...
        /// </summary>
        private static AssimpMatrix4x4 ToRightHandedYup(Matrix4x4 transformation)
        {
            // The source is transposed, because System.Numerics keeps translation in M41..M43
            // while Assimp keeps it in A4, B4 and C4, and each entry with exactly one Z index is
            // negated, mirroring Z. For example, a translation of (1, 2, 3) becomes A4 = 1, B4 =
            // 2, C4 = -3, while M33 keeps its sign.
            return new AssimpMatrix4x4
            {
                A1 = transformation.M11,
                A2 = transformation.M21,
                A3 = -transformation.M31,
                A4 = transformation.M41,
                B1 = transformation.M12,
                B2 = transformation.M22,
                B3 = -transformation.M32,
                B4 = transformation.M42,
                C1 = -transformation.M13,
                C2 = -transformation.M23,
                C3 = transformation.M33,
                C4 = -transformation.M43,
                D1 = transformation.M14,
                D2 = transformation.M24,
                D3 = -transformation.M34,
                D4 = transformation.M44
            };
        }

        /// <summary>
        /// Animation keys map a time to the object's full matrix at that time; a samplingInterval
        /// of zero or below makes those times be used directly as ticks.
        /// </summary>
        public static void ExportScene(string fileName, ICollection<IMeshObject> meshObjects,
            Dictionary<IMeshObject, Dictionary<double, Matrix4x4>> meshObjectAnimations = null,
            float samplingInterval = -1)
        {
            if (meshObjects == null)
            {
                Logging.Logging.Error("Can not export null!");
                return;
            }
            if (!meshObjects.Any())
            {
                Logging.Logging.Error("No objects to export!");
                return;
            }
            // Texture files are written into this directory; an unqualified file name gives an
            // empty directory, so they land beside it relative to the working directory.
            string directory = Path.GetDirectoryName(fileName);
            string filenameOnly = Path.GetFileNameWithoutExtension(fileName);

            // An empty animation map is only noted; export continues without animations.
            if (meshObjectAnimations != null && !meshObjectAnimations.Any())
            {
                Logging.Logging.System("Note: No animation to export.");
            }

            try
            {
                Scene scene = new Scene();

                Dictionary<int, Rendering.Interfaces.Texture.ITexture> textures =
                    new Dictionary<int, Rendering.Interfaces.Texture.ITexture>();
                Dictionary<int, TextureSlot> texturesInExportScene = new Dictionary<int, TextureSlot>();
                // generate textures
                foreach (IMeshObject m in meshObjects.Where(m => m.TextureId >= 0))
                {
                    // Several objects may share one texture, so it is fetched and written only
                    // once.
                    if (textures.ContainsKey(m.TextureId))
                        continue;

                    Rendering.Interfaces.Texture.ITexture t = TextureManager.GetTexture(m.TextureId);
                    // A texture the manager cannot supply gets no file and no slot.
                    if (t == null)
                        continue;

                    textures[t.Id] = t;
                }

                foreach (KeyValuePair<int, Rendering.Interfaces.Texture.ITexture> keyVal in textures)
                {
                    TextureSlot texture = new TextureSlot();

                    string texFormat = keyVal.Value.Format;
                    // Any format that is blank or longer than four characters falls back to the
                    // png extension, though the bytes are written unchanged.
                    if (string.IsNullOrWhiteSpace(texFormat) || texFormat.Length > 4)
                    {
                        Logging.Logging.Error("Exporting unknown texture format.");
                        texFormat = "png";
                    }
                    // For a target of scene.obj and texture 5 in jpg, this gives
                    // scene-texture5.jpg.
                    string texFile = filenameOnly + "-texture" + keyVal.Key + "." + texFormat;
                    string savePath = Path.Combine(directory, texFile);
                    File.WriteAllBytes(savePath, keyVal.Value.BitmapArray);

                    // Only the bare file name is stored, so the exported scene refers to the
                    // texture relative to its own location.
                    texture.FilePath = texFile;
                    texture.TextureType = TextureType.Diffuse;
                    texture.Mapping = TextureMapping.FromUV;

                    texturesInExportScene[keyVal.Key] = texture;
                }

                Dictionary<IMeshData, Dictionary<(int, int), Mesh>> meshes = new Dictionary<IMeshData, Dictionary<(int, int), Mesh>>();
                List<IMeshData> meshDatas =
                    meshObjects.Select(mo => mo.MeshData).Distinct().ToList();
                foreach (IMeshData meshData in meshDatas)
                {
                    // Grouping by MeshKey keeps one representative per colour, so untextured
                    // objects sharing geometry and colour share one material and mesh.
                    List<IMeshObject> noTextureObjects = meshObjects.Where(m => m.MeshData == meshData && m.TextureId < 0)
                        .GroupBy(MeshKey)
                        .Select(group => group.First()).ToList();
                    // Textured objects that share geometry, texture and colour share one material
                    // and one mesh.
                    List<IMeshObject> textureObjects = meshObjects.Where(m => m.MeshData == meshData && !(m.TextureId < 0))
                        .GroupBy(MeshKey)
                        .Select(group => group.First()).ToList();
                    foreach (IMeshObject meshObject in noTextureObjects)
                    {
                        Color color = Color.FromArgb(meshObject.ColorArgb);
                        // With meshData.Id 7 and opaque red this is 7R255G0B0A255.
                        string colorid = $"{meshData.Id}R{color.R}G{color.G}B{color.B}A{color.A}";

                        Material mat = new Material();
                        // Each byte channel is scaled to 0..1, so 128 becomes about 0.502.
                        mat.ColorDiffuse = new Color4D(color.R / 255F, color.G / 255F, color.B / 255F, color.A / 255F);
                        mat.Name = "Material" + colorid;
                        // The material has to be in scene.Materials before CreateAssimpMesh, which
                        // takes its index from that list.
                        scene.Materials.Add(mat);

                        CreateAssimpMesh("Mesh" + colorid, scene, mat, meshData, meshes, meshObject);
                    }

                    foreach (IMeshObject meshObject in textureObjects)
                    {
                        Color color = Color.FromArgb(meshObject.ColorArgb);
                        string colorid = $"{meshData.Id}R{color.R}G{color.G}B{color.B}A{color.A}";
                        Material mat = new Material();
                        mat.ColorDiffuse = new Color4D(color.R / 255F, color.G / 255F, color.B / 255F, color.A / 255F);
                        mat.Name = "TextureMaterial" + colorid;
                        scene.Materials.Add(mat);

                        // When no slot was stored for this texture id, textureSlot stays at its
                        // default value.
                        texturesInExportScene.TryGetValue(meshObject.TextureId, out TextureSlot textureSlot);
                        mat.AddMaterialTexture(ref textureSlot);
                        CreateAssimpMesh("MeshTextured" + colorid, scene, mat, meshData, meshes, meshObject);
                    }
                }

                scene.RootNode = new Node();
                scene.RootNode.Name = "Ralsafen_Model";
                foreach (IMeshObject meshObject in meshObjects)
                {
                    // Every object gets its own node, even when its mesh is shared with others.
                    Node meshObjectNode = new Node($"Node{meshObject.Id}");
                    // CreateAssimpMesh stored a mesh for each MeshData and each colour and texture
                    // pair of the objects using it.
                    Mesh mesh = meshes[meshObject.MeshData][MeshKey(meshObject)];
                    // The position of the shared mesh in scene.Meshes is the index Assimp nodes
                    // refer to.
                    int meshId = scene.Meshes.IndexOf(mesh);
                    meshObjectNode.MeshIndices.Add(meshId);
                    meshObjectNode.Transform = ToRightHandedYup(meshObject.Transformation);
                    scene.RootNode.Children.Add(meshObjectNode);

                    // add corresponding animation /if there is one)
                    // -------------------
                    if (meshObjectAnimations != null &&
                        meshObjectAnimations.TryGetValue(meshObject, out Dictionary<double, Matrix4x4> anim))
                    {
                        Animation animation = new Animation
                        {
                            Name = meshObjectNode.Name + "_Animation"
                        };


                        scene.Animations.Add(animation);
                        NodeAnimationChannel nodeAnimation = new NodeAnimationChannel();
                        animation.NodeAnimationChannels.Add(nodeAnimation);

                        nodeAnimation.NodeName = meshObjectNode.Name;
                        // Constant behaviour holds the first and last key outside the keyed time
                        // range.
                        nodeAnimation.PreState = AnimationBehaviour.Constant;
                        nodeAnimation.PostState = AnimationBehaviour.Constant;

                        // Each key is converted the same way as the node transform, so animated
                        // and static poses use one axis convention.
                        foreach (KeyValuePair<double, Matrix4x4> keyVal in anim)
                        {
                            //convert matrix to T-R-S representation
                            AssimpMatrix4x4 transform = ToRightHandedYup(keyVal.Value);
                            Vector3D scl;
                            Quaternion rot;
                            Vector3D trans;
                            // Splitting into scale, rotation and translation is needed because
                            // Assimp stores channels as separate key lists; all three get the same
                            // tick.
                            transform.Decompose(out scl, out rot, out trans);

                            // Key times are in ticks, like the duration below: with a sampling
                            // interval, time 10 at 25 ticks per second is tick 250.
                            double ticks = samplingInterval > 0 ? keyVal.Key / samplingInterval : keyVal.Key;
                            nodeAnimation.PositionKeys.Add(new VectorKey(ticks, trans));
                            nodeAnimation.ScalingKeys.Add(new VectorKey(ticks, scl));
                            nodeAnimation.RotationKeys.Add(new QuaternionKey(ticks, rot));
                        }

                        // Duration is read from the last key in enumeration order, so keys are
                        // expected in increasing time. With keys ending at 2.0 and an interval of
                        // 0.5, ticks per second is 2 and duration is 4 ticks, the same as the last
                        // key's tick 2.0 / 0.5. Without a positive interval, both values stay at
                        // their defaults.
                        if (samplingInterval > 0 && anim.Any())
                        {
                            animation.TicksPerSecond = 1f / samplingInterval;
                            double time = anim.Keys.Last();
                            animation.DurationInTicks = time * animation.TicksPerSecond;
                        }
                    }
                }

                using (AssimpContext ctx = new AssimpContext())
                {
                    try
                    {
                        string ext = Path.GetExtension(fileName);
                        // Texture files are already on disk at this point and stay there when the
                        // export stops here; returning inside the using block still disposes the
                        // context.
                        if (string.IsNullOrWhiteSpace(ext))
                        {
                            Logging.Logging.Error("No export file extension!");
                            return;
                        }

                        ExportFormatDescription[] formats = ctx.GetSupportedExportFormats();
                        // The comparison is ordinal and case-sensitive, so .OBJ does not match an
                        // exporter listing obj.
                        ExportFormatDescription desc = formats.FirstOrDefault(s => ext == "." + s.FileExtension);
                        if (desc != null)
                        {
                            // Assimp applies triangulation and mesh optimisation while writing, so
                            // the written file may have fewer meshes than scene.Meshes.
                            bool succes = ctx.ExportFile(scene, fileName, desc.FormatId,
                                PostProcessSteps.Triangulate | PostProcessSteps.OptimizeMeshes);

                            if (succes)
                            {
                                Logging.Logging.System("Done exporting " + fileName);
                            }
                            else
                            {
                                Logging.Logging.Error("Failed exporting " + fileName);
                            }
                        }
                        else
                        {
                            Logging.Logging.Error("Unknown export file extension!");
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors thrown by the library during export are logged here, so the outer
                        // handler only sees failures from building the scene or writing textures.
                        Logging.Logging.Error($"Lib error exporting scene: {exc}");
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while building the scene, such as a texture write error, ends the
                // export with nothing written by Assimp.
                Logging.Logging.Exception(e, "Error exporting scene");
            }
        }

        /// <summary>
        /// The colour and texture an object's mesh is made for; every untextured object has
        /// texture -1.
        /// </summary>
        private static (int, int) MeshKey(IMeshObject meshObject) =>
            (meshObject.ColorArgb, meshObject.TextureId < 0 ? -1 : meshObject.TextureId);

        /// <summary>
        /// Builds one mesh for a given geometry and material, appends it to scene.Meshes, and
        /// records it in meshes under md and the object's colour and texture. The material must
        /// already be in scene.Materials, or its index is -1.
        /// </summary>
        private static void CreateAssimpMesh(String name, Scene scene, Material material, IMeshData md,
            Dictionary<IMeshData, Dictionary<(int, int), Mesh>> meshes, IMeshObject meshObject)
        {
            // Each call makes a new mesh from the full geometry, so one IMeshData used with three
            // colours yields three copies of its vertices.
            Mesh mesh = new Mesh(name, PrimitiveType.Triangle);

            // Lookup is by reference, so the same Material instance must already be in the list.
            int matId = scene.Materials.IndexOf(material);
            mesh.MaterialIndex = matId;

            foreach (Vector3 vertex in md.Positions)
            {
                // Z is negated to mirror into the convention ToRightHandedYup uses for transforms;
                // normals get the same treatment.
                mesh.Vertices.Add(new Vector3D(vertex.X, vertex.Y, -vertex.Z));
            }
            foreach (Vector3 normal in md.Normals)
            {
                mesh.Normals.Add(new Vector3D(normal.X, normal.Y, -normal.Z));
            }
            if (md.TextureCoordinates != null)
            {
                foreach (Vector2 textureCoordinates in md.TextureCoordinates)
                {
                    // V is negated, not subtracted from one; channel 0 takes three-component
                    // vectors, so the third is zero.
                    mesh.TextureCoordinateChannels[0].Add(new Vector3D(textureCoordinates.X, -textureCoordinates.Y, 0f));
                }
            }
            int[] indices = new int[md.Indices.Count]; //{1, 3, 2}
            // Mirroring Z reverses triangle winding, so each triangle's last two indices are
            // swapped to restore it: (0, 1, 2) becomes (0, 2, 1). The index count must be a
            // multiple of three, or i + 1 or i + 2 runs past the array.
            for (int i = 0; i < md.Indices.Count; i += 3)
            {
                indices[i] = md.Indices[i];
                indices[i + 1] = md.Indices[i + 2];
                indices[i + 2] = md.Indices[i + 1];
            }
            mesh.SetIndices(indices, 3);

            if (!meshes.ContainsKey(md))
            {
                meshes[md] = new Dictionary<(int, int), Mesh>();
            }
            // The inner dictionary is keyed the same way ExportScene looks meshes up when building
            // nodes, so the two must use MeshKey alike.
            meshes[md][MeshKey(meshObject)] = mesh;
            scene.Meshes.Add(mesh);
        }
    }
}
