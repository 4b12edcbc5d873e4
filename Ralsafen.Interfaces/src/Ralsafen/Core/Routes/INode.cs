/*
 * A route node with a name, routing, visibility and selection state, user data and a reset.
 */
using System;

namespace Ralsafen.Core.Routes
{
    public interface INode : IDisposable, Ralsafen.Interfaces.ILabel
    {
        string Name { get; }

        bool Routing { get; set; }

        object UserData { get; set; }

        bool Visible { get; set; }

        bool User { get; }

        bool Selected { get; set; }

        void Select();

        void Reset();
    }
}
