/*
 * A distribution that can be reset.
 */
namespace Ralsafen.Interfaces
{
    public interface IDistribution
    {
        void Reset();
    }
}
