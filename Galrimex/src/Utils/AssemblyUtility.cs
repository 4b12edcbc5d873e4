#region Using Directives
using System.Reflection;
using System.Runtime.CompilerServices;
#endregion

namespace Galrimex.Utils
{
    public static class AssemblyUtility
    {
        private static AssemblyInfo _assemblyInfo;

        /// <summary>
        /// Read on first use and kept, so it describes the assembly whose code first read it.
        /// </summary>
        public static AssemblyInfo AssemblyInfo { [MethodImpl(MethodImplOptions.NoInlining)] get => _assemblyInfo ?? (_assemblyInfo = GetAssemblyInfo(Assembly.GetCallingAssembly())); }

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
