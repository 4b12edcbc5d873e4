/*
 * Maps log filters to WPF and console colors through the shared logging settings, and converts a
 * WPF color to the nearest ConsoleColor.
 */
using System;
using System.Windows.Media;
using Ralsafen.Interfaces;

namespace Ralsafen.Common.Logging
{
    public static class LogColorExtensions
    {
        // Returns the defined color for each Filter
        public static Color ToColor(this LogFilter filter)
        {
            return Shared.LoggingService.Settings.GetLogTypeColor(filter);
        }

        public static ConsoleColor ToConsoleColor(this LogFilter filter)
        {
            return Shared.LoggingService.Settings.GetConsoleLogTypeColor(filter);
        }

        public static ConsoleColor ToConsoleColor(this Color c)
        {
            // Bit 8 (bright) is set if any channel exceeds 128, and bits 4, 2 and 1 follow R, G
            // and B above 64. For example, (200,30,30) gives 8|4=12, which is Red, while (100,0,0)
            // gives 4, which is DarkRed.
            int i = (c.R > 128 || c.G > 128 || c.B > 128) ? 8 : 0;
            i |= (c.R > 64) ? 4 : 0;
            i |= (c.G > 64) ? 2 : 0;
            i |= (c.B > 64) ? 1 : 0;
            return (ConsoleColor)i;
        }
    }
}
