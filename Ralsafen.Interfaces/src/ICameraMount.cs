/*
 * A named camera mount with an active flag, a connection state and a position.
 */
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public interface ICameraMount
    {
        string Name { get; set; }
        bool Active { get; set; }
        bool IsConnected { get; }
        Vector3 Position { get; }
    }
}
