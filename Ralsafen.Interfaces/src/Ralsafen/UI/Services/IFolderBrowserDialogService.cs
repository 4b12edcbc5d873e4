/*
 * Describes a disposable folder picker whose options are set before ShowDialog. ShowDialog returns
 * a nullable bool, and RootFolder is nullable so it can be left unset.
 */
using System;

namespace Ralsafen.UI.Services
{
    public interface IFolderBrowserDialogService : IDisposable
    {
        string Description { get; set; }

        string InitialDirectoryKey { get; set; }

        bool RestorePreviouslySelectedDirectory { get; set; }

        Environment.SpecialFolder? RootFolder { get; set; }

        string SelectedPath { get; set; }

        bool ShowNewFolderButton { get; set; }

        bool? ShowDialog(string initialDirectoryKey = "");
    }
}
