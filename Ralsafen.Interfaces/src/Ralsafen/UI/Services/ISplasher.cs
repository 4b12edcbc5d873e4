/*
 * A splash screen contract with Show, Terminate, two text-update calls and a Showing flag.
 */
namespace Ralsafen.UI.Services
{
    public interface ISplasher
    {
        bool Showing { get; }

        void Show();

        void Splash(string message);

        void Privileges(string text);

        void Terminate();
    }
}
