/*
 * Groups assemblies under one color so they can be selected, moved and rotated together, with
 * their entity ids kept in a settable list. Move takes a position delta and Rotate takes deltarad,
 * and both report the result as a bool.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    public interface ICollector : IDisposable
    {
        IReadOnlyList<IAssembly> Assemblies { get; }

        bool CanMove { get; }

        Color Color { get; set; }

        string ColorName { get; set; }

        List<ulong> Entities { get; set; }
        Vector3 Position { get; set; }

        bool Locked { get; set; }

        void Deselect();

        bool Move(Vector3 delta);

        bool Rotate(float deltarad);

        void Select();

        void BeforeMoving();

        void AfterMoving();
    }
}
