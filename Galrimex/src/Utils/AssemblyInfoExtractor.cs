/*
 * Reads the standard assembly metadata attributes through reflection and packs them into an
 * AssemblyInfo. GetFromAssembly asks the generic helper for each attribute type in turn and takes
 * one property from each, leaving null wherever that attribute is absent. The assembly version
 * comes from the assembly name rather than from an attribute.
 */
#region Using Directives
using System;
using System.Reflection;
#endregion

namespace Galrimex.Utils
{
    public class AssemblyInfoExtractor
    {
        public static AssemblyInfo GetFromAssembly(Assembly assembly)
        {
            return new AssemblyInfo(
                GetAssemblyAttribute<AssemblyTitleAttribute>(assembly)?.Title,
                GetAssemblyAttribute<AssemblyDescriptionAttribute>(assembly)?.Description,
                GetAssemblyAttribute<AssemblyCompanyAttribute>(assembly)?.Company,
                GetAssemblyAttribute<AssemblyProductAttribute>(assembly)?.Product,
                GetAssemblyAttribute<AssemblyCopyrightAttribute>(assembly)?.Copyright,
                GetAssemblyAttribute<AssemblyTrademarkAttribute>(assembly)?.Trademark,
                assembly.GetName().Version.ToString(),
                GetAssemblyAttribute<AssemblyFileVersionAttribute>(assembly)?.Version
            );
        }

        public static T GetAssemblyAttribute<T>(Assembly assembly)
            where T : Attribute
        {
            var customAttributes = assembly.GetCustomAttributes(typeof(T), true);
            // No match gives default(T), which is null for these attribute classes.
            if (customAttributes == null || customAttributes.Length == 0)
                return default(T);
            // With several matches, only the first returned is used.
            return (T)customAttributes[0];
        }

    }
}
