/*
 * Copy, cut and paste commands, each paired with a Support flag saying whether it is offered, plus
 * an editing state.
 */
namespace Ralsafen.Interfaces
{
    public interface ICopyPasteHandler
    {
        void Copy();

        void Cut();

        bool IsEditing { get; }

        void Paste();

        bool SupportCopy { get; }

        bool SupportCut { get; }

        bool SupportPaste { get; }
    }
}
