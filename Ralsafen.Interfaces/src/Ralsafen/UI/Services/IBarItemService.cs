/*
 * Holds one settable WPF FrameworkContentElement.
 */
using System.Windows;

namespace Ralsafen.UI.Services
{
    public interface IBarItemService
    {
        FrameworkContentElement Item { get; set; }
    }
}
