/*
 * A box shape description given by its height, length and width.
 */
namespace Ralsafen.Interfaces
{
    public interface IBoxDescription : IShapeDescription
    {
        float Height { get; }

        float Length { get; }

        float Width { get; }
    }
}
