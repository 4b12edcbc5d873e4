/*
 * Declares a collection of assemblies, each paired with a rotation point and a rotation axis. The
 * list and the dictionaries keyed by assembly are exposed directly, alongside sync position and
 * orientation maps.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorRotationAssemblyCollection
    {
        IList<IAssembly> Items { get; }

        Dictionary<IAssembly, Vector3> RotationAxes { get; }

        Dictionary<IAssembly, Vector3> RotationPoints { get; }

        Dictionary<IAssembly, Vector3> SyncPosition { get; }

        Dictionary<IAssembly, Matrix4x4> SynOrientation { get; }

        /// <summary>
        /// Parameter order is point then axis, the reverse of the property order; swapping two
        /// Vector3 arguments still compiles.
        /// </summary>
        void Add(IAssembly assembly, Vector3 rotationpoint, Vector3 rotationaxis);

        void Clear();

        bool Contains(IAssembly assembly);

        void Remove(IAssembly assembly);

        void Update(IAssembly assembly, Vector3 rotationpoint, Vector3 rotationaxis);

        void Sync();

        void SyncPoint();
    }
}
