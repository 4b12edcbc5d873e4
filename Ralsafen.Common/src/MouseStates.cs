/*
 * Tracks whether the left and right mouse buttons are pressed in two static properties. They are
 * updated either by polling the mouse on the WPF dispatcher thread or from a mouse event's own
 * button states, and Reset clears both.
 */
using System.Windows.Input;


namespace Ralsafen.Common
{
    public static class MouseStates
    {
        public static bool MouseLeftActive { get; private set; }
        public static bool MouseRightActive { get; private set; }
        
        
        public static void Reset()
        {
            MouseLeftActive = false;
            MouseRightActive = false;
        }


        /// <summary>
        /// From another thread it re-enters itself through a synchronous dispatcher Invoke, so this
        /// overload writes the properties only on the dispatcher thread.
        /// </summary>
        public static void Refresh()
        {
            if (Mouse.PrimaryDevice.Dispatcher.CheckAccess())
            {
                MouseLeftActive = Mouse.LeftButton == MouseButtonState.Pressed;
                MouseRightActive = Mouse.RightButton == MouseButtonState.Pressed;
                return;
            }

            Mouse.PrimaryDevice.Dispatcher.Invoke(Refresh);
        }


        /// <summary>
        /// Copies the states carried by the event, with no dispatcher check.
        /// </summary>
        public static void Refresh(MouseEventArgs e)
        {
            MouseLeftActive = e.LeftButton == MouseButtonState.Pressed;
            MouseRightActive = e.RightButton == MouseButtonState.Pressed;
        }

        
        /// <summary>
        /// Button codes are 0 left, 1 middle and 2 right; any other code gives false.
        /// </summary>
        private static bool IsPressed(int btn)
        {
            if (Mouse.PrimaryDevice.Dispatcher.CheckAccess())
            {
                switch (btn)
                {
                    case 0: return Mouse.LeftButton == MouseButtonState.Pressed;
                    case 1: return Mouse.MiddleButton == MouseButtonState.Pressed;
                    case 2: return Mouse.RightButton == MouseButtonState.Pressed;
                }

                return false;
            }
            return Mouse.PrimaryDevice.Dispatcher.Invoke(() => IsPressed(btn));
        }
    }
}
