/*
 * Declares a list of assemblies with a float gear value per assembly held in a dictionary. Add has
 * an overload without a gear.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorTranslationAssemblyCollection
    {
        Dictionary<IAssembly, float> Gears { get; }

        List<IAssembly> Items { get; }

        void Add(IAssembly assembly);

        void Add(IAssembly assembly, float gear);

        void Clear();

        void Remove(IAssembly assembly);
    }
}
