#region Using Directives
using System.Reflection;
#endregion

namespace Galrimex.Utils
{
    public static class AssemblyUtility
    {
        private static readonly AssemblyInfo _assemblyInfo;

        /// <summary>
        /// Runs once during type initialisation, so the calling assembly is whatever first touched
        /// this class.
        /// </summary>
        public static readonly AssemblyInfo AssemblyInfo = _assemblyInfo ?? (_assemblyInfo = GetCallingAssemblyAssemblyInfo());

        /// <summary>
        /// GetCallingAssembly reports the caller of this method, which can shift if the call is
        /// inlined.
        /// </summary>
        public static AssemblyInfo GetCallingAssemblyAssemblyInfo()
            => GetAssemblyInfo(Assembly.GetCallingAssembly());

        /// <summary>
        /// This always returns details of this library, not of the program using it.
        /// </summary>
        public static AssemblyInfo GetExecutingAssemblyAssemblyInfo()
            => GetAssemblyInfo(Assembly.GetExecutingAssembly());

        public static AssemblyInfo GetAssemblyInfo(Assembly assembly)
            => AssemblyInfoExtractor.GetFromAssembly(assembly);
    }
}
