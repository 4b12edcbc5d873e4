/*
 * A texture held as raw bitmap bytes with an int id, a name and a format.
 */
namespace Ralsafen.Rendering.Interfaces.Texture
{
  public interface ITexture
  {
    byte[] BitmapArray { get; }

    int Id { get; }

    string Name { get; }

    string Format { get; }
  }
}
