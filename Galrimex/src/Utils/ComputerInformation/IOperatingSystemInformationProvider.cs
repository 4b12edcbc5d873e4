namespace Galrimex.Utils.ComputerInformation
{
  /// <summary>
  /// What OS reports of the operating system; one implementation per platform.
  /// </summary>
  public interface IOperatingSystemInformationProvider
  {
    bool Is64BitOperatingSystem { get; }

    bool Is64BitProcess { get; }

    string Name { get; }

    string VersionName { get; }

    bool IsCurrentUserAdmin(bool checkCurrentRole = false);
  }
}
