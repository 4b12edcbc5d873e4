/*
 * Marker for box physics properties; it adds nothing to IDynamicProperties.
 */
namespace Ralsafen.Interfaces
{
    public interface IBoxProperties : IDynamicProperties
    {
    }
}
