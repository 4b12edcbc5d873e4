/*
 * Declares a list of rigid parts with a float gear value per part held in a dictionary. One Add
 * overload takes no gear.
 */
using System.Collections.Generic;

namespace Ralsafen.Interfaces.Collections
{
    public interface IMotorTranslationPartCollection
    {
        Dictionary<IRigidPart, float> Gears { get; }

        List<IRigidPart> Items { get; }

        void Add(IRigidPart part);

        void Add(IRigidPart part, float gear);

        void Clear();

        void Remove(IRigidPart part);
    }
}
