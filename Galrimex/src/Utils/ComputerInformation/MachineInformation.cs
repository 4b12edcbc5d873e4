/*
 * Builds identity strings for the local machine. It joins the host name and the DNS domain name
 * with a dot, appends the current user name after a backslash, and in one variant appends the
 * first IPv4 address that the host name resolves to. All members used are static; the instance
 * constructor does nothing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Galrimex.Utils.ComputerInformation
{
  public class MachineInformation
  {
    #region Private Static Members
    private static string fingerPrint = string.Empty;
    #endregion

    #region Static Methods
    public static string GetUserName()
    {
      var computerName =
        IPGlobalProperties.GetIPGlobalProperties().HostName + 
        "." +
        IPGlobalProperties.GetIPGlobalProperties().DomainName;


      // Enumerable.First throws InvalidOperationException when the resolved host has no IPv4
      // address, so this method throws on such a host too.
      var ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList
        .First(f => f.AddressFamily == AddressFamily.InterNetwork).ToString();
      var userName = Environment.UserName;
      return computerName + "\\" + userName;
    }

    public static string GetUserNameAndMachineIp()
    {
      var computerName =
        IPGlobalProperties.GetIPGlobalProperties().HostName +
        "." +
        IPGlobalProperties.GetIPGlobalProperties().DomainName;


      var ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList
        .First(f => f.AddressFamily == AddressFamily.InterNetwork).ToString();
      var userName = Environment.UserName;
      return computerName + "\\" + userName + "  [" + ip +  "]";
    }

    public static string GetMachineIp()
    {
      return Dns.GetHostEntry(Dns.GetHostName()).AddressList
        .First(f => f.AddressFamily == AddressFamily.InterNetwork).ToString();
    }

    #endregion

    #region Public Class Constructor
    public MachineInformation()
    {
    }
    #endregion
  }
}
