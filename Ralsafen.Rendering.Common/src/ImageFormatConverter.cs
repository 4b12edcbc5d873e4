/*
 * Turns a System.Drawing ImageFormat into a short name by matching the string form of its Guid;
 * unmatched GUIDs come back as "[ImageFormat: <guid>]".
 */
using System.Drawing.Imaging;

namespace Ralsafen.Rendering.Common
{
    public static class ImageFormatConverter
    {
        public static string ToString(ImageFormat format)
        {
            // Guid.ToString() gives the lowercase hyphenated form, which the labels must match
            // exactly; a null format throws here.
            switch (format.Guid.ToString())
            {
                // Two GUIDs both give "Bmp".
                case "b96b3caa-0728-11d3-9d7b-0000f81ef32e":
                case "b96b3cab-0728-11d3-9d7b-0000f81ef32e":
                    return "Bmp";
                case "b96b3cac-0728-11d3-9d7b-0000f81ef32e":
                    return "Emf";
                case "b96b3cb0-0728-11d3-9d7b-0000f81ef32e":
                    return "Gif";
                case "b96b3cae-0728-11d3-9d7b-0000f81ef32e":
                    return "Jpg";
                case "b96b3caf-0728-11d3-9d7b-0000f81ef32e":
                    return "Png";
                case "b96b3cb1-0728-11d3-9d7b-0000f81ef32e":
                    return "Tiff";
                case "b96b3cb5-0728-11d3-9d7b-0000f81ef32e":
                    return "Icon";
                default:
                    return $"[ImageFormat: {format.Guid}]";
            }
        }
    }
}
