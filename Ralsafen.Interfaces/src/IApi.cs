/*
 * Initializes the implementer from an untyped api object.
 */
namespace Ralsafen.Interfaces
{
    public interface IApi
    {
        void Initialize(object api);
    }
}
