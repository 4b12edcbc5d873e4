/*
 * Holds a fixed table of color palettes, one per Themes value, plus the current theme name as a
 * string. Current finds the palette whose enum name equals that string and returns its color map.
 * Setting CurrentTheme raises CurrentThemeChanged on every assignment, and the first read of
 * Current also sets it to None when it is still null. NoThemeApplied and ThemeApplied report
 * whether the name is empty or None.
 */
namespace Ralsafen.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Media;

    /// <summary>
    /// Do not show in UI as chache dependencies, only show user controlled themes (meaning Metropolis Dark and Light, VS2017 and None).
    /// </summary>
    public static class Theme
    {
        /// <summary>
        /// Null until set; Current replaces null with "None".
        /// </summary>
        private static string currentTheme;

        /// <summary>
        /// Raised with a null sender on every set, even when the value is unchanged.
        /// </summary>
        public static event EventHandler CurrentThemeChanged;

        /// <summary>
        /// Reading this can set CurrentTheme and so raise CurrentThemeChanged. The lookup compares
        /// enum names with == and is therefore case-sensitive; an unknown name yields null.
        /// Example: a null name becomes "None", which matches the None entry and returns its eight
        /// colors.
        /// </summary>
        public static Dictionary<Visualization.Visuals, Color> Current
        {
            get
            {
                if (CurrentTheme == null)
                    CurrentTheme = Themes.None.ToString();

                var theme = Theme.Items.FirstOrDefault(x => x.Theme.ToString() == CurrentTheme);
                return theme?.Colors;
            }
        }

        /// <summary>
        /// True for null, empty, or "None" in any letter case.
        /// </summary>
        public static bool NoThemeApplied => string.IsNullOrEmpty(CurrentTheme) || string.Equals(CurrentTheme, Themes.None.ToString(), StringComparison.CurrentCultureIgnoreCase);

        public static bool ThemeApplied => !Theme.NoThemeApplied;

        public static string CurrentTheme
        {
            get
            {
                return currentTheme;
            }

            // No equality check, so assigning the current value still raises the event.
            set
            {
                currentTheme = value;
                CurrentThemeChanged?.Invoke(null, new EventArgs());
            }
        }

        /// <summary>
        /// One entry per Themes value, each defining all eight Visuals keys. The colors are parsed
        /// from hex strings once at type initialization. The None entry repeats the colors of the
        /// entry before it, so Current still returns a full palette when no theme is applied.
        /// </summary>
        public static List<Visualization> Items = new List<Visualization>()
        {
            new Visualization()
            {
                Theme = Themes.MetropolisDarkXE,
                Colors = new Dictionary<Visualization.Visuals, Color>()
                {
                    { Visualization.Visuals.BorderColor, (Color)ColorConverter.ConvertFromString("#F78A09") },
                    { Visualization.Visuals.SelectionColor, (Color)ColorConverter.ConvertFromString("#666666") },
                    { Visualization.Visuals.TextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.BackgroundColor, (Color)ColorConverter.ConvertFromString("#333333") },
                    { Visualization.Visuals.ByteSelectionBackgroundColor, (Color)ColorConverter.ConvertFromString("#F78A09") },
                    { Visualization.Visuals.ByteSelectionTextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.DisabledTextColor, (Color)ColorConverter.ConvertFromString("#464646") },
                    { Visualization.Visuals.ContextMenuHeaderColor, (Color)ColorConverter.ConvertFromString("#464646") }
                }
            },
            new Visualization()
            {
                Theme = Themes.MetropolisLightXE,
                Colors = new Dictionary<Visualization.Visuals, Color>()
                {
                    { Visualization.Visuals.BorderColor, (Color)ColorConverter.ConvertFromString("#F78A09") },
                    { Visualization.Visuals.SelectionColor, (Color)ColorConverter.ConvertFromString("#B9B9B9") },
                    { Visualization.Visuals.TextColor, (Color)ColorConverter.ConvertFromString("#536975") },
                    { Visualization.Visuals.BackgroundColor, (Color)ColorConverter.ConvertFromString("#FFFFFF") },
                    { Visualization.Visuals.ByteSelectionBackgroundColor, (Color)ColorConverter.ConvertFromString("#F78A09") },
                    { Visualization.Visuals.ByteSelectionTextColor, (Color)ColorConverter.ConvertFromString("#536975") },
                    { Visualization.Visuals.DisabledTextColor, (Color)ColorConverter.ConvertFromString("#EBEBEB") },
                    { Visualization.Visuals.ContextMenuHeaderColor, (Color)ColorConverter.ConvertFromString("#EBEBEB") }
                }
            },
            new Visualization()
            {
                Theme = Themes.VS2017Dark,
                Colors = new Dictionary<Visualization.Visuals, Color>()
                {
                    { Visualization.Visuals.BorderColor, (Color)ColorConverter.ConvertFromString("#2D2D30") },
                    { Visualization.Visuals.SelectionColor, (Color)ColorConverter.ConvertFromString("#666666") },
                    { Visualization.Visuals.TextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.BackgroundColor, (Color)ColorConverter.ConvertFromString("#333337") },
                    { Visualization.Visuals.ByteSelectionBackgroundColor, (Color)ColorConverter.ConvertFromString("#007ACC") },
                    { Visualization.Visuals.ByteSelectionTextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.DisabledTextColor, (Color)ColorConverter.ConvertFromString("#464646") },
                    { Visualization.Visuals.ContextMenuHeaderColor, (Color)ColorConverter.ConvertFromString("#646464") }
                }
            },
            new Visualization()
            {
                Theme = Themes.None,
                Colors = new Dictionary<Visualization.Visuals, Color>()
                {
                    { Visualization.Visuals.BorderColor, (Color)ColorConverter.ConvertFromString("#2D2D30") },
                    { Visualization.Visuals.SelectionColor, (Color)ColorConverter.ConvertFromString("#666666") },
                    { Visualization.Visuals.TextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.BackgroundColor, (Color)ColorConverter.ConvertFromString("#333337") },
                    { Visualization.Visuals.ByteSelectionBackgroundColor, (Color)ColorConverter.ConvertFromString("#007ACC") },
                    { Visualization.Visuals.ByteSelectionTextColor, (Color)ColorConverter.ConvertFromString("#D6D6D6") },
                    { Visualization.Visuals.DisabledTextColor, (Color)ColorConverter.ConvertFromString("#464646") },
                    { Visualization.Visuals.ContextMenuHeaderColor, (Color)ColorConverter.ConvertFromString("#646464") }
                }
            }
        };

        /// <summary>
        /// Pairs a theme value with its palette; Colors starts as an empty map when not given.
        /// </summary>
        public class Visualization
        {
            public Themes Theme { get; set; }

            public Dictionary<Visuals, Color> Colors { get; set; } = new Dictionary<Visuals, Color>();

            public enum Visuals
            {
                SelectionColor, BorderColor, TextColor, BackgroundColor, ByteSelectionBackgroundColor, ByteSelectionTextColor, DisabledTextColor, ContextMenuHeaderColor
            }
        }

        /// <summary>
        /// Current matches these member names as strings, so renaming a member changes which stored
        /// CurrentTheme value selects it.
        /// </summary>
        public enum Themes
        {
            VS2017Dark, MetropolisLightXE, MetropolisDarkXE, None
        }

        public static bool ThemingEnabled { get; set; } = true;
        public static HashSet<string> ThemesList { get; set; } = new HashSet<string>();
    }
}
