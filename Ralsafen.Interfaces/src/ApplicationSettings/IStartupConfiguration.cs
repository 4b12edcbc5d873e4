/*
 * Declares the startup options of the application as one configuration repository contract: run
 * mode flags, timing and seed, engine and model selection, licensing switches, library paths and
 * catalogs. Every member is a read-write property, so any holder of the interface can change a
 * value after reading it. The engine, library path and catalog members repeat with the same names
 * and types on IStartupSettingsRepository.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    public interface IStartupConfiguration : IConfigurationRepository
    {
        bool Config { get; set; }

        bool Headless { get; set; }

        string SelectedEngine { get; set; }
        
        float TimeScale { get; set; }

        bool ContinuouslyRunning { get; set; }

        bool VariableTimeSteps { get; set; }

        int Seed { get; set; }

        bool OEM { get; set; }

        bool WebApiEnabled { get; set; }

        bool GraphicsServerEnabled { get; set; }

        string ModelToLoad { get; set; }
        
        bool AutoStart { get; set; }

        /// <summary>
        /// Being uint, this value can never be negative.
        /// </summary>
        uint StopAfterSec { get; set; }

        string AtStart { get; set; }

        string EventFile { get; set; }

        string LicenseSource { get; set; }

        string LicenseUsage { get; set; }

        Privileges ImpersonateProfile { get; set; }

        bool ForceCheckIn { get; set; }

        bool FingerprintReport { get; set; }

        string SelectedExternalLibsPath { get; set; }

        /// <summary>
        /// A mutable List is exposed with a setter, so callers can either replace the whole list or
        /// edit it in place.
        /// </summary>
        List<string> ExternalLibsPaths { get; set; }

        List<string> SelectedCatalogs { get; set; }

        bool BetaFeaturesEnabled { get; set; }

        bool ValidateSerialization { get; set; }

        bool LicenseServerFallback { get; set; }
    }
}
