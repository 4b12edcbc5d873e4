/*
 * Shows a titled prompt with text and returns an IPasswordResult.
 */
namespace Ralsafen.Interfaces.UI.Services
{
    public interface IPasswordService
    {
        IPasswordResult Show(string title, string text);
    }
}
