/*
 * A static facade over operating-system facts. Every property and IsCurrentUserAdmin forwards to
 * one provider, which is created on first access and then reused. The provider is chosen from
 * Environment.OSVersion.Platform; only Windows platform values get one, and any other platform
 * throws on first use.
 */
using System;
using System.Net.NetworkInformation;

namespace Galrimex.Utils.ComputerInformation
{
  public static class OS
  {
    private static IOperatingSystemInformationProvider _provider;

    private static IOperatingSystemInformationProvider Provider {
      get {
        // If CreateProvider throws, _provider stays null, so the next access tries again and
        // throws again.
        if(_provider == null)
          _provider = CreateProvider();
        return _provider;
      }
    }

    private static IOperatingSystemInformationProvider CreateProvider() {
      switch (Environment.OSVersion.Platform) {
        case PlatformID.Win32S: 
        case PlatformID.Win32Windows: 
        case PlatformID.Win32NT:
          return new WindowsOperatingSystemInformationProvider();
        case PlatformID.WinCE:
        case PlatformID.Unix:
        case PlatformID.Xbox:
        case PlatformID.MacOSX:
          // Known non-Windows platforms raise NotSupportedException; enum values not listed here
          // fall through to ArgumentOutOfRangeException.
          throw new NotSupportedException();
        default:      
          throw new ArgumentOutOfRangeException();
      }
    }

    
    public static bool Is64BitOperatingSystem => Provider.Is64BitOperatingSystem;

    public static bool Is64BitProcess => Provider.Is64BitProcess;

    public static string Name => Provider.Name;

    public static string VersionName => Provider.VersionName;

    /// <summary>
    /// checkCurrentRole chooses between the provider's role-based check and its group-membership
    /// lookup.
    /// </summary>
    public static bool IsCurrentUserAdmin(bool checkCurrentRole = false) => Provider.IsCurrentUserAdmin(checkCurrentRole);

  }
}
