/*
 * Declares the startup settings held by an application settings repository: engine choice,
 * external library paths and selected catalogs.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.ApplicationSettings
{
    public interface IStartupSettingsRepository : IApplicationSettingsRepository
    {
        string SelectedEngine { get; set; }

        string SelectedExternalLibsPath { get; set; }

        List<string> ExternalLibsPaths { get; set; }

        List<string> SelectedCatalogs { get; set; }
    }
}
