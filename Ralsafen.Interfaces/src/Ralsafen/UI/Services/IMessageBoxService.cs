using System.Windows;

namespace Ralsafen.UI.Services
{
    /// <summary>
    /// Follows the WPF MessageBox.Show overload ladder. Each overload adds one argument in turn:
    /// caption, buttons, icon, then default result. All of them return the MessageBoxResult.
    /// </summary>
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string messageBoxText);

        MessageBoxResult Show(string messageBoxText, string caption);

        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button);

        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);

        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult);
    }
}
