/*
 * Declares a try-pattern lookup that yields override information for a license number.
 */
namespace Ralsafen.Interfaces
{
    public interface ILicenseOverrideProvider
    {
        bool TryGetLicenseOverrideInformation(string licenseNumber, out string info);
    }
}
