/*
 * Exposes the collector's color name as an editable setting.
 */
namespace Ralsafen.Interfaces
{
    public interface ICollectorProperties
    {
        string ColorName { get; set; }
    }
}
