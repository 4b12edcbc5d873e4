using System.Windows.Input;

namespace Ralsafen.Common
{
    /// <summary>
    /// A key together with the modifier keys held with it.
    /// </summary>
    public class Hotkey
    {
        public Key Key { get; }

        public ModifierKeys Modifiers { get; }

        public Hotkey(Key key, ModifierKeys modifiers)
        {
            Key = key;
            Modifiers = modifiers;
        }
    }
}
