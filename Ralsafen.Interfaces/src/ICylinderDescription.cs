/*
 * A cylinder shape given by its length, radius and slice count.
 */
namespace Ralsafen.Interfaces
{
    public interface ICylinderDescription : IShapeDescription
    {
        float Length { get; }

        float Radius { get; }

        int Slices { get; }
    }
}
