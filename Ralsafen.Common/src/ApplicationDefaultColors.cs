/*
 * Fixed fallback colours for log output, each taken from the WPF named colours; as static readonly
 * fields they are set once, when the class is first used.
 */
using System.Windows.Media;

namespace Ralsafen.Common
{
    /// <summary>
    /// Colours used where the theme defines none.
    /// </summary>
    public static class ApplicationDefaultColors
    {
        public static readonly Color LogBlack = Colors.Black;
        public static readonly Color LogTeal = Colors.Teal;
        public static readonly Color LogRed = Colors.Red;
        public static readonly Color LogOrange = Colors.Orange;
        public static readonly Color LogGreen = Colors.Green;
        public static readonly Color LogBlue = Colors.Blue;
    }
}
