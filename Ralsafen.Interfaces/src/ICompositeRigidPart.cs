using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an composite rigidpart
    /// </summary>
    public interface ICompositeRigidPart : IRigidPart
    {
        /// <summary>
        /// Indicates the rigids of the composite rigidpart
        /// </summary>
        List<IRigidPart> Rigids { get; }
    }
}
