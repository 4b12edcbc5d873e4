/*
 * Holds settings in a shape XmlSerializer can read and write: a splash layout (size, text
 * positions, font sizes, colors), image file references, and boolean switches for menus, forms and
 * navigation modes. Each WPF Color is marked XmlIgnore and is stored through a string property
 * that round-trips it through Color.ToString and ColorConverter.
 */
using System.Drawing;
using System.Windows.Media;
using System.Xml.Serialization;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;

namespace Ralsafen.Common
{
    [System.Serializable]
    public class OEM
    {
        /// <summary>
        /// Size and Point are the integer System.Drawing types, because the using aliases replace
        /// only Color and ColorConverter.
        /// </summary>
        public Size SplashSize { get; set; }
        public string Title { get; set; } = "";
        public string Icon { get; set; } = "";
        public string Image { get; set; } = "";
        public string Logo { get; set; } = "";
        /// <summary>
        /// These defaults stay in place when a loaded XML document omits the element, since
        /// XmlSerializer only overwrites the properties it finds.
        /// </summary>
        public Point StatusLocation { get; set; } = new Point(262, 133);
        public float StatusFontSize { get; set; } = 8.25f;
        /// <summary>
        /// Until set, this is default(Color), transparent black, and it serializes as #00000000.
        /// </summary>
        [XmlIgnore] public Color StatusColor { get; set; }

        /// <summary>
        /// XmlSerializer writes this string in place of the ignored Color. The property name
        /// becomes the XML element name, so after a rename, existing files no longer load the
        /// value.
        /// </summary>
        public string StatusColorName
        {
            get => SerializeColor(StatusColor);
            set => StatusColor = DeserializeColor(value);
        }

        public float VersionFontSize { get; set; } = 15f;
        public Point CopyrightLocation { get; set; } = new Point(139, 94);
        public float CopyrightFontSize { get; set; } = 7.8f;
        [XmlIgnore] public Color CopyrightColor { get; set; }

        public string CopyrightColorName
        {
            get => SerializeColor(CopyrightColor);
            set => CopyrightColor = DeserializeColor(value);
        }

        public Point InfoLocation { get; set; } = new Point(260, 224);
        public float InfoFontSize { get; set; } = 8.25f;
        public Point VersionLocation { get; set; } = new Point(116, 211);
        [XmlIgnore] public Color VersionColor { get; set; }

        /// <summary>
        /// This is the element name stored in XML for VersionColor, used as it stands.
        /// </summary>
        public string VersionColorsColorName
        {
            get => SerializeColor(VersionColor);
            set => VersionColor = DeserializeColor(value);
        }

        [XmlIgnore] public Color InfoColor { get; set; }

        public string InfoColorName
        {
            get => SerializeColor(InfoColor);
            set => InfoColor = DeserializeColor(value);
        }

        /// <summary>
        /// The nested objects start populated, so every flag reads true when the XML leaves it out.
        /// </summary>
        public Menus Menu { get; set; } = new Menus();
        public Forms Form { get; set; } = new Forms();
        public Navigation Navigate { get; set; } = new Navigation();

        /// <summary>
        /// Every flag in these nested classes defaults to true.
        /// </summary>
        public class Forms
        {
            public bool Alarm { get; set; } = true;
            public bool Catalog { get; set; } = true;
            public bool Communication { get; set; } = true;
            public bool ControlPanel { get; set; } = true;
            public bool FileLogger { get; set; } = true;
            public bool Inputs { get; set; } = true;
            public bool Loads { get; set; } = true;
            public bool Log { get; set; } = true;
            public bool Nodes { get; set; } = true;
            public bool Outputs { get; set; } = true;
            public bool Properties { get; set; } = true;
            public bool Routes { get; set; } = true;
            public bool Schedule { get; set; } = true;
            public bool Script { get; set; } = true;
            public bool SolutionExplorer { get; set; } = true;
            public bool Statistics { get; set; } = true;
            public bool ChangeHistory { get; set; } = true;
        }

        public class Menus
        {
            public bool New { get; set; } = true;
            public bool Open { get; set; } = true;
            public bool Save { get; set; } = true;
            public bool Visible { get; set; } = true;
            public bool FPSReadOnly { get; set; } = true;
            public bool EmailSupport { get; set; } = true;
        }

        public class Navigation
        {
            public bool Pan { get; set; } = true;
            public bool Rotate { get; set; } = true;
            public bool Select { get; set; } = true;
            public bool Zoom { get; set; } = true;
        }


        /// <summary>
        /// Produces the #AARRGGBB form that ColorConverter parses back.
        /// </summary>
        private string SerializeColor(Color color) => color.ToString();
        /// <summary>
        /// ConvertFromString also accepts named colors; a string it cannot parse makes the calling
        /// setter throw.
        /// </summary>
        private Color DeserializeColor(string colorStr) => (Color) ColorConverter.ConvertFromString(colorStr);
    }
}
