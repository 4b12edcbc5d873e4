/*
 * Callbacks for property changing, changed and selection-changed events, each identified by
 * property name.
 */
namespace Ralsafen.Interfaces
{
    public interface ISelectedObject
    {
        void PropertyChanging(string propertyname, object value);
        void PropertyChanged(string propertyname, object value);
        void PropertySelectionChanged(string propertyname);
    }
}
