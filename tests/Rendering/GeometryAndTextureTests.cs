/*
 * Checks mesh data bounds, ray tests against a bounding box, packed colour unpacking and the three
 * ways a TextureManager takes in textures: raw bytes, an image file and an embedded resource. Each
 * texture is added, then read back by the id that AddTexture returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Numerics;
using System.Reflection;
using Ralsafen.Rendering.Common;
using Ralsafen.Rendering.Common.Meshes;
using Xunit;

namespace Tests.Rendering
{
    public class GeometryAndTextureTests
    {
        [Fact]
        public void MeshDataKeepsItsIdAndBoundsItsPositions()
        {
            // Null texture coordinates and id 42 are passed. The bounds come from the two
            // positions: Min (1,0,0), Max (3,2,1) and Size = Max - Min = (2,2,1).
            var data = new MeshData(new[] { new Vector3(1, 0, 0), new Vector3(3, 2, 1) }, new Vector3[0], new int[0], null, 42);
            Assert.Equal(42u, data.Id);
            Assert.Equal(new Vector3(3, 2, 1), data.BoundingBox.Max);
            Assert.Equal(new Vector3(1, 0, 0), data.BoundingBox.Min);
            Assert.Equal(new Vector3(2, 2, 1), data.BoundingBox.Size);
            Assert.Empty(data.TextureCoordinates);
            // MeshData built without an explicit id gets a different id on each construction.
            Assert.NotEqual(StreamingTests.Triangle().Id, StreamingTests.Triangle().Id);

            var box = (BoundingBox)data.BoundingBox;
            // This ray starts at (0,1,0.5) and runs mostly along +x. It enters the box at x=1 with
            // y about 1.1 and z about 0.6, both within range. The second ray starts at y=5, above
            // Max.Y 2, and climbs, so it never enters.
            Assert.True(box.Intersect(new Vector3(0, 1, 0.5f), Vector3.Normalize(new Vector3(1, 0.1f, 0.1f))));
            Assert.False(box.Intersect(new Vector3(0, 5, 0.5f), new Vector3(1, 0.1f, 0.1f)));

            // The unchecked cast is needed because 0x80102030 exceeds int.MaxValue. The int splits
            // high to low into A=0x80, R=0x10, G=0x20, B=0x30.
            var color = ColorArgb.FromArgb(unchecked((int)0x80102030));
            Assert.Equal(new byte[] { 0x80, 0x10, 0x20, 0x30 }, new[] { color.A, color.R, color.G, color.B });
        }

        [Fact]
        public void TexturesComeFromBytesFilesAndResources()
        {
            var manager = new TextureManager();
            var bytes = new byte[] { 1, 2, 3 };
            var fromBytes = manager.AddTexture(bytes, "png");
            // Assert.Same shows the manager keeps the caller's array itself rather than a copy.
            Assert.Same(bytes, manager.GetTexture(fromBytes).BitmapArray);
            Assert.Null(manager.GetTexture(-5));
            // Both an empty byte array and a path to a file that doesn't exist give -1 instead of
            // an id.
            Assert.Equal(-1, manager.AddTexture(new byte[0], "png"));
            Assert.Equal(-1, manager.AddTexture(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png")));

            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // A real 2x2 PNG is written to a temp file, and the finally block deletes it even if
            // an assertion fails.
            using (var bitmap = new Bitmap(2, 2)) bitmap.Save(file, ImageFormat.Png);
            try
            {
                var fromFile = manager.GetTexture(manager.AddTexture(file));
                Assert.Equal("png", fromFile.Format);
                Assert.Equal(file, fromFile.Name);
            }
            finally
            {
                File.Delete(file);
            }

            var assembly = Assembly.GetExecutingAssembly();
            // The resource is looked up with a slash-separated folder. The stored name ends in the
            // dotted form, and its format reads "Png", unlike the lower-case "png" of a file.
            var fromResource = manager.GetTexture(manager.AddTexture("tile.png", assembly, "Rendering/Textures/b"));
            Assert.EndsWith("Textures.b.tile.png", fromResource.Name);
            Assert.Equal("Png", fromResource.Format);
            using (var image = new Bitmap(new MemoryStream(fromResource.BitmapArray)))
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), image.GetPixel(0, 0).ToArgb());
            // The converter's name for ImageFormat.Png has the same "Png" casing that the resource
            // texture reports.
            Assert.Equal("Png", Ralsafen.Rendering.Common.ImageFormatConverter.ToString(ImageFormat.Png));
        }
    }
}
