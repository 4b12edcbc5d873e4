// Stand-in for AssimpNet (not served here): the scene graph types the importer and exporter use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Assimp
{
    public class Scene
    {
        public List<Material> Materials { get; } = new List<Material>();
        public List<Mesh> Meshes { get; } = new List<Mesh>();
        public List<Animation> Animations { get; } = new List<Animation>();
        public Node RootNode { get; set; }
        public bool HasMaterials => Materials.Count > 0;
        public bool HasMeshes => Meshes.Count > 0;
    }

    /// <summary>
    /// A node of the scene graph; Transform places it in its parent's frame.
    /// </summary>
    public class Node
    {
        public Node()
        {
            Children = new NodeCollection(this);
        }

        public Node(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }
        public Matrix4x4 Transform { get; set; } = Matrix4x4.Identity;
        public Node Parent { get; internal set; }
        public NodeCollection Children { get; }
        public int ChildCount => Children.Count;
        public bool HasChildren => Children.Count > 0;
        public List<int> MeshIndices { get; } = new List<int>();
        public bool HasMeshes => MeshIndices.Count > 0;
    }

    /// <summary>
    /// Children of a node; adding one makes the node its parent.
    /// </summary>
    public class NodeCollection : Collection<Node>
    {
        private readonly Node parent;

        internal NodeCollection(Node parent)
        {
            this.parent = parent;
        }

        protected override void InsertItem(int index, Node item)
        {
            item.Parent = parent;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// Vertices with their normals and texture coordinates, and faces as indices into them.
    /// </summary>
    public class Mesh
    {
        internal readonly List<int> Indices = new List<int>();

        public Mesh(string name, PrimitiveType primitiveType)
        {
            Name = name;
            PrimitiveType = primitiveType;
        }

        public string Name { get; set; }
        public PrimitiveType PrimitiveType { get; set; }
        public int MaterialIndex { get; set; }
        public List<Vector3D> Vertices { get; } = new List<Vector3D>();
        public List<Vector3D> Normals { get; } = new List<Vector3D>();
        /// <summary>
        /// Four channels here, where AssimpNet's Mesh has eight, the assimp limit on texture
        /// coordinate sets.
        /// </summary>
        public List<Vector3D>[] TextureCoordinateChannels { get; } = { new List<Vector3D>(), new List<Vector3D>(), new List<Vector3D>(), new List<Vector3D>() };
        public int VertexCount => Vertices.Count;
        public bool HasNormals => Normals.Count > 0;
        public int TextureCoordinateChannelCount => TextureCoordinateChannels.Count(c => c.Count > 0);

        public int[] GetIndices() => Indices.ToArray();

        /// <summary>
        /// Replaces the faces; returns false, keeping the old ones, when the indices do not make
        /// whole faces of indicesPerFace.
        /// </summary>
        public bool SetIndices(int[] indices, int indicesPerFace)
        {
            if (indicesPerFace <= 0 || indices.Length % indicesPerFace != 0) return false;
            Indices.Clear();
            Indices.AddRange(indices);
            return true;
        }
    }

    public class Material
    {
        public string Name { get; set; }
        public Color4D ColorDiffuse { get; set; }
        public float Opacity { get; set; } = 1;
        public TextureSlot TextureDiffuse { get; private set; }
        public bool HasTextureDiffuse { get; private set; }

        /// <summary>
        /// Takes a diffuse texture; other kinds are refused.
        /// </summary>
        public bool AddMaterialTexture(ref TextureSlot texture)
        {
            // AssimpNet's Material stores textures of the other kinds as well. This stub keeps
            // only the diffuse slot and reports any other kind as refused.
            if (texture.TextureType != TextureType.Diffuse) return false;
            TextureDiffuse = texture;
            HasTextureDiffuse = true;
            return true;
        }
    }

    public struct TextureSlot
    {
        public string FilePath;
        public TextureType TextureType;
        public TextureMapping Mapping;
    }

    public class Animation
    {
        public string Name { get; set; }
        public List<NodeAnimationChannel> NodeAnimationChannels { get; } = new List<NodeAnimationChannel>();
        public double TicksPerSecond { get; set; }
        public double DurationInTicks { get; set; }
    }

    public class NodeAnimationChannel
    {
        public string NodeName { get; set; }
        public AnimationBehaviour PreState { get; set; }
        public AnimationBehaviour PostState { get; set; }
        public List<VectorKey> PositionKeys { get; } = new List<VectorKey>();
        public List<VectorKey> ScalingKeys { get; } = new List<VectorKey>();
        public List<QuaternionKey> RotationKeys { get; } = new List<QuaternionKey>();
    }

    public class ExportFormatDescription
    {
        public ExportFormatDescription(string formatId, string description, string fileExtension)
        {
            FormatId = formatId;
            Description = description;
            FileExtension = fileExtension;
        }

        public string FormatId { get; }
        public string Description { get; }
        public string FileExtension { get; }
    }
}
