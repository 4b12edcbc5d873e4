/*
 * A dynamic part built from several shape descriptions.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces
{
    public interface IDynamicMesh : IDynamic
    {
        IReadOnlyList<IShapeDescription> SubItems { get; }
    }
}
