using System;
using System.DirectoryServices.AccountManagement;
using System.Runtime.ConstrainedExecution;
using System.Security.Principal;

namespace Galrimex.Utils.ComputerInformation
{
  /// <summary>
  /// Windows implementation of IOperatingSystemInformationProvider. The four properties are
  /// captured once, when the instance is constructed.
  /// </summary>
  public class WindowsOperatingSystemInformationProvider : IOperatingSystemInformationProvider
  {
    public bool Is64BitProcess { get; } = Environment.Is64BitProcess;
    public bool Is64BitOperatingSystem { get; } = Environment.Is64BitOperatingSystem;
    public string Name { get; } = Environment.OSVersion.Platform.ToString();
    public string VersionName { get; } = Environment.OSVersion.VersionString;

    /// <summary>
    /// Returns if the current user is an administrator.
    /// </summary>
    /// <param name="checkCurrentRole">
    /// Check the current role for <see cref="WindowsBuiltInRole.Administrator"/> if <paramref name="checkCurrentRole"/> is true; otherwise check the user's groups. 
    /// </param>
    public bool IsCurrentUserAdmin(bool checkCurrentRole = false)
    {
      var isAdmin = false;
      using (var current = WindowsIdentity.GetCurrent())
      {
        // The role check uses the current token. A member of Administrators who runs without UAC
        // elevation is reported false, while the group lookup does not depend on elevation.
        if (checkCurrentRole)
        {
          var wp = new WindowsPrincipal(current);
          isAdmin = wp.IsInRole(WindowsBuiltInRole.Administrator);
        }
        else
        {
          isAdmin = IsAdministratorNoCache(current.Name.Substring(current.Name.LastIndexOf('\\') + 1));
        }
      }
      return isAdmin;
    }

    /// <summary>Indicates whether the specified user can be an administrator.</summary>
    /// <returns>true if the user may be an administrator; otherwise, false.</returns>
    /// <param name="username">The user name to check for administrator privileges.</param>
    private bool IsAdministratorNoCache(string username)
    {
      // Searches only the local machine's account store. If no matching user is found, the result
      // is false.
      using (var pc = new PrincipalContext(ContextType.Machine))
      {
        using (var up = new UserPrincipal(pc))
        {
          up.SamAccountName = username;
          using (var searcher = new PrincipalSearcher(up))
          {
            using (var result = searcher.FindOne())
            {
              if (result is UserPrincipal user)
              {
                // GetAuthorizationGroups also returns groups the user belongs to through nested
                // membership.
                using (var groups = user.GetAuthorizationGroups())
                {
                  foreach (var group in groups)
                  {
                    // Membership in any one of these four well-known administrator SIDs is enough.
                    if (group.Sid.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid) ||
                        group.Sid.IsWellKnown(WellKnownSidType.AccountDomainAdminsSid) ||
                        group.Sid.IsWellKnown(WellKnownSidType.AccountAdministratorSid) ||
                        group.Sid.IsWellKnown(WellKnownSidType.AccountEnterpriseAdminsSid))
                    {
                      return true;
                    }
                  }
                }
              }
            }
          }
        }
      }

      return false;
    }
  }
}
