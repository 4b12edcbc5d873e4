/*
 * Adds typed writes and removal by name on top of the read-only typed lookup.
 */
namespace Ralsafen.Interfaces.ApplicationSettings
{
    public interface IReadWriteConfiguration : IReadOnlyConfiguration, IConfigurationRepository
    {
        void SetValue<T>(string key, T value);

        void RemoveValue(string name);
    }
}
