/*
 * A named, numbered CAD layer with visibility and a color. Entities are added one at a time or as
 * a list.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface ICadLayer
    {
        string Name { get; }
        uint Id { get; }
        bool Visible { get; set; }
        Color Color { get; }
        IReadOnlyList<ICadEntity> Entities { get; }

        void Add(ICadEntity entity);
        void AddRange(IReadOnlyList<ICadEntity> entities);
    }
}
