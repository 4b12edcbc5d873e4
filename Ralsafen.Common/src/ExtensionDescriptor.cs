/*
 * Holds the identifying metadata of an application extension: name, type, version, file name and
 * an optional logo image. Only FileName and Logo can be changed after construction.
 */
using System.Windows.Media;
using Ralsafen.Interfaces;


namespace Ralsafen.Common
{
    public class ExtensionDescriptor : IApplicationExtension
    {
        public string Name { get; }
        public string Type { get; }
        public string FileName { get; set; }
        public string Version { get; }
        public ImageSource Logo { get; set; }
        

        /// <summary>
        /// Passes a null logo to the full constructor.
        /// </summary>
        public ExtensionDescriptor(string name, string type, string version, string fileName) : 
            this(name, type, version, fileName, null)
        { }


        public ExtensionDescriptor(string name, string type, string version, string fileName, ImageSource image)
        {
            Name = name;
            Type = type;
            Version = version;
            FileName = fileName;
            Logo = image;
        }
    }
}
