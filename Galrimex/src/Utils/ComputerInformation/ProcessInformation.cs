/*
 * Gets the Process object for the running process on first access, caches it, and exposes its id.
 */
using System.Diagnostics;

namespace Galrimex.Utils.ComputerInformation
{
  public class ProcessInformation
  {
    private static Process _currentProcess;
    public static Process CurrentProcess => _currentProcess ?? (_currentProcess = Process.GetCurrentProcess());

    public static int CurrentProcessId => CurrentProcess.Id;
  }
}
