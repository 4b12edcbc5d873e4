namespace Ralsafen.Interfaces.ApplicationSettings
{
    /// <summary>
    /// The logging settings repository.
    /// </summary>
    public interface ILoggingSettingsRepository : IApplicationSettingsRepository, ILoggingSettings
    {
    }
}
