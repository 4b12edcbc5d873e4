/*
 * Default movement hotkeys, all without modifiers: W/S forward and back, A/D pan, Left/Right
 * arrows rotate, Up/Down arrows zoom.
 */
using System.Windows.Input;


namespace Ralsafen.Common
{
    public static class MouseMovingKeys
    {
        /// <summary>
        /// These are writable public static fields, so any code can rebind a movement to another
        /// Hotkey at run time.
        /// </summary>
        public static Hotkey Forward = new Hotkey(Key.W, ModifierKeys.None);
        public static Hotkey Backward = new Hotkey(Key.S, ModifierKeys.None);
        public static Hotkey PanLeft = new Hotkey(Key.A, ModifierKeys.None);
        public static Hotkey PanRight = new Hotkey(Key.D, ModifierKeys.None);
        public static Hotkey RotateLeft = new Hotkey(Key.Left, ModifierKeys.None);
        public static Hotkey RotateRight = new Hotkey(Key.Right, ModifierKeys.None);
        public static Hotkey ZoomIn = new Hotkey(Key.Up, ModifierKeys.None);
        public static Hotkey ZoomOut = new Hotkey(Key.Down, ModifierKeys.None);
    }
}
