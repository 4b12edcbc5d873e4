/*
 * Three disposable contracts: a named raw assembly with local and world positions, a connection
 * with an id and a name, and a dynamic scene shape with position, orientation and user data.
 */
using System;
using System.Numerics;
using System.Windows.Controls;
using Ralsafen.Rendering.Interfaces;

namespace Ralsafen.Interfaces
{
    public interface IRawAssembly : IDisposable
    {
        string Name { get; }
        bool Selectable { get; set; }
        Vector3 LocalPosition { get; set; }
        Vector3 Position { get; set; }
    }

    public interface CSharpCoderConnection : IDisposable
    {
        int Id { get; }
        string Name { get; set; }
        bool Disposed { get; }
    }

    public interface IDynamicShape : IDisposable, ISceneObject
    {
        object UserData { get; set; }
        Vector3 LocalPosition { get; set; }
        Vector3 Position { get; set; }
        Matrix4x4 Orientation { get; set; }
    }
}
