/*
 * Describes a disposable save-file dialog configured through properties before ShowDialog.
 * Compared with the open dialog, it drops Multiselect and FileNames and adds OverwritePrompt and
 * AddExtension.
 */
using System;

namespace Ralsafen.UI.Services
{
    public interface ISaveFileDialogService : IDisposable
    {
        string Title { get; set; }

        string Filter { get; set; }

        string FileName { get; set; }

        bool CheckFileExists { get; set; }

        bool CheckPathExists { get; set; }

        int FilterIndex { get; set; }

        string InitialDirectory { get; set; }

        string DefaultExt { get; set; }

        bool RestoreDirectory { get; set; }

        bool OverwritePrompt { get; set; }

        bool AddExtension { get; set; }

        string InitialDirectoryKey { get; set; }

        bool? ShowDialog(string initialDirectoryKey = "");
    }
}
