/*
 * Declares a collection of rigid parts, each paired with a rotation point and a rotation axis. The
 * list and the dictionaries keyed by part are exposed directly, alongside sync position and
 * orientation maps.
 */
using System.Collections.Generic;
using System.Numerics;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorRotationPartCollection
    {
        IList<IRigidPart> Items { get; }

        Dictionary<IRigidPart, Vector3> RotationAxes { get; }

        Dictionary<IRigidPart, Vector3> RotationPoints { get; }

        Dictionary<IRigidPart, Vector3> SyncPosition { get; }

        Dictionary<IRigidPart, Matrix4x4> SynOrientation { get; }

        /// <summary>
        /// Point comes before axis here, so two swapped Vector3 arguments compile without error.
        /// </summary>
        void Add(IRigidPart part, Vector3 rotationpoint, Vector3 rotationaxis);

        void Clear();

        bool Contains(IRigidPart part);

        void Remove(IRigidPart part);

        void Update(IRigidPart part, Vector3 rotationpoint, Vector3 rotationaxis);

        void Sync();

        void SyncPoint();
    }
}
