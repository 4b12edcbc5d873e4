// Stand-in for DevExpress's PaletteColorThemeKeyExtension (a commercial UI suite that cannot be
// had here): a resource key naming a palette colour of a theme, nothing more.
using System.Reflection;
using System.Windows;

namespace DevExpress.Xpf.Utils.Themes
{
    /// <summary>
    /// Keys a palette colour by its name and the theme's name; two keys with the same names are
    /// equal, so a resource dictionary finds the colour under a new key.
    /// </summary>
    public class PaletteColorThemeKeyExtension : ResourceKey
    {
        public string ResourceKey { get; set; }

        public string ThemeName { get; set; }

        public override Assembly Assembly => null;

        public override bool Equals(object obj)
        {
            return obj is PaletteColorThemeKeyExtension other && other.ResourceKey == ResourceKey && other.ThemeName == ThemeName;
        }

        public override int GetHashCode()
        {
            return (ResourceKey + "/" + ThemeName).GetHashCode();
        }
    }
}
