/*
 * Declares a list of coordinate systems with a float gear value per coordinate system held in a
 * dictionary. One Add overload takes no gear.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorTranslationCoordinateSystemCollection
    {
        Dictionary<ICoordinateSystem, float> Gears { get; }

        List<ICoordinateSystem> Items { get; }

        void Add(ICoordinateSystem assembly);

        void Add(ICoordinateSystem coordinatesystem, float gear);

        void Clear();

        void Remove(ICoordinateSystem coordinatesystem);
    }
}
