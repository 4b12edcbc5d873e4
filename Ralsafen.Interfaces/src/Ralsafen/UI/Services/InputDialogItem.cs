/*
 * A dialog list entry that pairs an image and a name with an arbitrary tag object.
 */
using System.Windows.Media;

namespace Ralsafen.UI.Services
{
    public class InputDialogItem
    {
        public ImageSource Image { get; set; }

        public string Name { get; set; }

        public object Tag { get; set; }
    }
}
