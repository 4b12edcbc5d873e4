/*
 * Describes a disposable open-file dialog whose properties are set before ShowDialog. Multiselect
 * pairs with FileNames, a string array, beside the single FileName. InitialDirectoryKey sits
 * alongside InitialDirectory, and ShowDialog returns a nullable bool.
 */
using System;

namespace Ralsafen.UI.Services
{
    public interface IOpenFileDialogService : IDisposable
    {
        string Title { get; set; }

        string Filter { get; set; }

        bool Multiselect { get; set; }

        string FileName { get; set; }

        string[] FileNames { get; set; }

        bool CheckFileExists { get; set; }

        bool CheckPathExists { get; set; }

        int FilterIndex { get; set; }

        string InitialDirectory { get; set; }

        string DefaultExt { get; set; }

        bool RestoreDirectory { get; set; }

        string InitialDirectoryKey { get; set; }

        bool? ShowDialog(string initialDirectoryKey = "");
    }
}
