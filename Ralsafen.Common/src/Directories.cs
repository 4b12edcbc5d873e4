using System;
using System.IO;

namespace Ralsafen.Common
{
    /// <summary>
    /// Folders searched for an assembly that fails to load. The application sets the temporary
    /// controller folder and the external path; Controllers lies under the application's folder.
    /// </summary>
    public static class Directories
    {
        public static string TempLocalControllerDirectory { get; set; }

        public static string ExternalPath { get; set; }

        public static string Controllers { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Controllers");
    }
}
