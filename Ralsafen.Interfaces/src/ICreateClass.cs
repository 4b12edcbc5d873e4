/*
 * Returns the using lines, references, class text and method text as one tuple.
 */
namespace Ralsafen.Interfaces
{
    public interface ICreateClass
    {
        (string[] Using, string[] References, string Class, string Method) Get();
    }
}
