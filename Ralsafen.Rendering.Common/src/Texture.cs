/*
 * Immutable texture holding bitmap bytes, a name and a format string, numbered by a static counter
 * incremented atomically so concurrent constructions get distinct Ids starting at 1.
 */
using System.Threading;
using Ralsafen.Rendering.Interfaces.Texture;

namespace Ralsafen.Rendering.Common
{
    public class Texture : ITexture
    {
        private static int uniqueId;

        public Texture(byte[] bitmap, string name, string format)
        {
            BitmapArray = bitmap;

            Id = Interlocked.Increment(ref uniqueId);
            Name = name;
            Format = format;
        }

        public byte[] BitmapArray { get; }

        public int Id { get; }

        public string Name { get; }

        public string Format { get; }
    }
}
