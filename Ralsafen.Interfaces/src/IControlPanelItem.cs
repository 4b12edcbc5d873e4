/*
 * A control panel item's location, as a System.Drawing.Point (integers) and as a
 * System.Windows.Point (doubles).
 */
namespace Ralsafen.Interfaces
{
    public interface IControlPanelItem
    {

        System.Drawing.Point Location { get; set; }

        System.Windows.Point Ralsafen7Location { get; set; }
    }
}
