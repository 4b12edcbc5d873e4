/*
 * Keeps the Alt, Ctrl, Shift and Escape key states in static flags, so callers read a stored copy
 * instead of querying the keyboard each time. Refresh re-reads the keyboard on the WPF dispatcher
 * thread, and Reset clears all four flags.
 */
using System.Windows.Input;


namespace Ralsafen.Common
{
    public static class KeyStates
    {

        /// <summary>
        /// Volatile, so a flag written by Refresh on one thread is seen by readers on other
        /// threads.
        /// </summary>
        public static volatile bool AltKeyActive;
        public static volatile bool CtrlKeyActive;
        public static volatile bool ESCKeyActive;
        public static volatile bool ShiftKeyActive;

        public static void Refresh()
        {
            // Only the left Alt key is read, while Ctrl and Shift accept either side.
            AltKeyActive = IsKeyDown(Key.LeftAlt);
            CtrlKeyActive = IsKeyDown(Key.LeftCtrl) || IsKeyDown(Key.RightCtrl);
            ESCKeyActive = IsKeyDown(Key.Escape);
            ShiftKeyActive = IsKeyDown(Key.LeftShift) || IsKeyDown(Key.RightShift);
        }

        public static void Reset()
        {
            AltKeyActive = false;
            CtrlKeyActive = false;
            ESCKeyActive = false;
            ShiftKeyActive = false;
        }

        /// <summary>
        /// Reads directly when already on the keyboard device's dispatcher thread; otherwise it
        /// blocks on a synchronous Invoke until that thread returns the result.
        /// </summary>
        public static bool IsKeyDown(Key key)
        {
            if (Keyboard.PrimaryDevice.Dispatcher.CheckAccess())
            {
                return Keyboard.IsKeyDown(key);
            }

            return Keyboard.PrimaryDevice.Dispatcher.Invoke(() => Keyboard.IsKeyDown(key));
        }
    }
}
