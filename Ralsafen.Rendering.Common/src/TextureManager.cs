/*
 * Keeps textures in a thread-safe dictionary keyed by texture Id, and builds them from raw bytes,
 * image files or assembly resources. The file and resource overloads decode the image, turn it
 * back into bytes in its own format through ImageToByteArray, and store the new Texture. Each
 * builder returns the stored Id, or -1 when input is missing or loading throws.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Ralsafen.Rendering.Interfaces.Texture;

namespace Ralsafen.Rendering.Common
{
    public class TextureManager : ITextureManager
    {
        private readonly ConcurrentDictionary<int, ITexture> textures = new ConcurrentDictionary<int, ITexture>();

        /// <summary>
        /// Hands out the live dictionary as a read-only view, so callers also see textures added
        /// later.
        /// </summary>
        public IReadOnlyDictionary<int, ITexture> Textures => textures;

        private byte[] ImageToByteArray(Image imageIn)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Saving in RawFormat keeps the source encoding, so an image loaded from a PNG
                // file yields PNG bytes.
                imageIn.Save(ms, imageIn.RawFormat);
                return ms.ToArray();
            }
        }

        public ITexture GetTexture(int id)
        {
            // A missing id leaves texture at its default, so null is returned.
            textures.TryGetValue(id, out var texture);
            return texture;
        }

        public bool AddTexture(ITexture texture)
        {
            // Unlike the other overloads, an entry already stored under the same Id is kept and
            // false is returned.
            return textures.TryAdd(texture.Id, texture);
        }

        public int AddTexture(byte[] bitmap, string format)
        {
            if (bitmap != null && bitmap.Length > 0)
            {
                try
                {
                    // The texture name is the array's hash code as text.
                    var texture = new Texture(bitmap, bitmap.GetHashCode().ToString(), format);
                    // Indexer assignment overwrites any texture already stored under this Id.
                    textures[texture.Id] = texture;
                    return texture.Id;
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
            return -1;
        }

        public int AddTexture(string filename)
        {
            if (File.Exists(filename))
            {
                try
                {
                    byte[] bitmap;
                    using (var image = Image.FromFile(filename))
                        bitmap = ImageToByteArray(image);
                    // For example "wall.png" gives ".png" from GetExtension, trimmed to "png".
                    var format = Path.GetExtension(filename).Trim('.');
                    var texture = new Texture(bitmap, filename, format);
                    textures[texture.Id] = texture;
                    return texture.Id;
                }
                catch (Exception ex)
                {
                    Log.Exception(ex);
                }
            }
            return -1;
        }

        public int AddTexture(string resourceName, Assembly assembly, string hintPath)
        {
            try
            {
                var filenames = assembly.GetManifestResourceNames();

                // Manifest resource names separate folders with dots, so "Images/wall.png" becomes
                // "Images.wall.png" before the EndsWith match.
                resourceName = resourceName.Replace("/", ".");
                hintPath = hintPath?.Replace("/", ".");
                hintPath = hintPath?.Replace("\\", ".");

                // An empty hint makes Contains match every name, so the first resource ending with
                // resourceName wins.
                if (string.IsNullOrWhiteSpace(hintPath))
                    hintPath = "";

                var resourcePath = filenames.FirstOrDefault(r => r.EndsWith(resourceName) && r.Contains(hintPath));

                if (resourcePath == null)
                {
                    // Falls back to ignoring the hint when no resource matches both conditions.
                    resourcePath = filenames.FirstOrDefault(r => r.EndsWith(resourceName));
                }

                if (!string.IsNullOrWhiteSpace(resourcePath))
                {
                    using (var stream = assembly.GetManifestResourceStream(resourcePath))
                    if (stream != null)
                    {
                        using (var img = Image.FromStream(stream))
                        {
                            var bitmap = ImageToByteArray(img);
                            var texture = new Texture(bitmap, resourcePath, ImageFormatConverter.ToString(img.RawFormat));
                            textures[texture.Id] = texture;
                            return texture.Id;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Exception(ex);
            }
            // Reached when no resource matches, the stream is null, or loading threw.
            return -1;
        }
    }
}
