using System.Collections.Generic;
using System.Windows;

namespace Ralsafen.UI.Services
{
    /// <summary>
    /// Shows a caption and message with a list of items and returns both the MessageBoxResult and
    /// the chosen item as a named tuple.
    /// </summary>
    public interface IInputDialogService
    {
        (MessageBoxResult MessageBoxResult, InputDialogItem Result) ShowExclusiveItemSelector(
            string caption,
            string message,
            IReadOnlyList<InputDialogItem> options,
            InputDialogItem defaultSelected);
    }
}
