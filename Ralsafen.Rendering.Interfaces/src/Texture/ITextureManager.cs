/*
 * Adds textures from a file, an assembly resource or bytes, each returning an int id, or from an
 * ITexture returning a bool.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Ralsafen.Rendering.Interfaces.Texture
{
  public interface ITextureManager
  {
    ITexture GetTexture(int id);

    int AddTexture(string filename);

    int AddTexture(string resourceName, Assembly assembly, string hintPath);

    int AddTexture(byte[] bitmapArray, string format);

    bool AddTexture(ITexture texture);

    IReadOnlyDictionary<int, ITexture> Textures { get; }
  }
}
