/*
 * Adds a typed key lookup with a caller-supplied fallback value to the configuration repository
 * contract.
 */
namespace Ralsafen.Interfaces.ApplicationSettings
{
    public interface IReadOnlyConfiguration : IConfigurationRepository
    {
        T GetValue<T>(string key, T defaultValue);
    }
}
