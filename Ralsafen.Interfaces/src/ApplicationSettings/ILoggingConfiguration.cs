namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// The logging configuration repository.
    /// </summary>
    public interface ILoggingConfiguration : IConfigurationRepository, ILoggingSettings
    {
    }
}
