using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Input;
using System.Windows.Media;
using Ralsafen.Rendering.Interfaces;
using Ralsafen.Rendering.Interfaces.Mesh;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Builds on IEntity, so the size, naming, highlight and pause members declared there also
    /// apply to every assembly.
    /// </summary>
    public interface IAssembly : IEntity, IDisposable, ILabel, ISelectedObject
    {
        /// <summary>
        /// The event that is called when the section is changed.
        /// </summary>
        event EventHandler<SectionChangedEventArgs> OnSectionChanged;

        event EventHandler OnDisposed;

        event EventHandler OnHelpTextChanged;

        bool Active { get; }


        bool HasAttachments { get; }

        bool CanMove { get; }

        string Category { get; }

        ImageSource CategoryImage { get; }

        string CategoryType { get; }

        Color Color { get; set; }

        bool Configured { get; }

        bool Embedded { get; set; }

        /// <summary>
        /// Read-only list; entities cannot be added or removed through it.
        /// </summary>
        IReadOnlyList<IEntity> Entities { get; }

        bool Error { get; }

        string Help { get; set; }

        bool InvokeRequired { get; }

        bool IsAttached { get; }

        bool IsCollected { get; }

        bool IsConnected { get; }

        /// <summary>
        /// A mutable List, so callers can add or remove entries directly, unlike the read-only
        /// Entities list.
        /// </summary>
        List<IDynamicProperties> DynamicProperties { get; }

        object Properties { get; set; }

        /// <summary>
        /// Local orientation with respect to attached assemblies
        /// </summary>
        System.Numerics.Matrix4x4 LocalOrientation { get; set; }

        /// <summary>
        /// Local pitch with respect to the attached assemblies
        /// </summary>
        float LocalPitch { get; set; }

        /// <summary>
        /// Local position with respect to the attached assemblies
        /// </summary>
        System.Numerics.Vector3 LocalPosition { get; set; }

        /// <summary>
        /// Local roll with respect to the attached assemblies
        /// </summary>
        float LocalRoll { get; set; }

        /// <summary>
        /// Local yaw with respect to the attached assemblies
        /// </summary>
        float LocalYaw { get; set; }

        /// <summary>
        /// These have no Local prefix, unlike LocalYaw, LocalPitch and LocalRoll above, which are
        /// relative to attached assemblies.
        /// </summary>
        float Yaw { get; set; }
        float Pitch { get; set; }
        float Roll { get; set; }

        bool Locked { get; set; }

        bool Monitorable { get; }

        bool Movable { get; set; }

        bool MoveRotateAssembly { get; set; }

        string Notification { get; }

        System.Numerics.Matrix4x4 Orientation { get; set; }

        System.Numerics.Vector3 Position { get; set; }

        string SectionName { get; set; }

        bool Selectable { get; set; }

        bool Snapped { get; }

        object UserData { get; set; }

        bool Visible { get; set; }

        bool Warning { get; }

        IRigidPart InitialDragingPart { get; }

        /// <summary>
        /// Get the bounding box of child pieces, and optionally sub-assemblies, attached and
        /// inclusive to itself
        /// </summary>
        /// <param name="includeSubAssemblies">Set to true to iterate through all sub-assemblies</param>
        (bool Success, System.Numerics.Vector3 Min, System.Numerics.Vector3 Max) GetBoundingBox(bool includeSubAssemblies = true);

        /// <summary>
        /// The flag has no default here, unlike GetBoundingBox above, whose default of true also
        /// makes a bare GetBoundingBox() call on an IAssembly reference pick that overload over the
        /// one in IEntity.
        /// </summary>
        IReadOnlyList<IMeshObject> GetMeshObjects(bool includeSubAssemblies);

        /// <summary>
        /// Method to be called when activating the assembly.
        /// </summary>
        void Activate();

        void AutoFit();

        /// <summary>
        /// Method to be called when deactivating the assembly.
        /// </summary>
        void DeActivate();
        void Deselect();

        void DoubleClick();

        void Highlight();

        void Highlight(Color color);

        void KeyDown(KeyEventArgs e);

        void KeyUp(KeyEventArgs e);

        void MouseDown();

        void MouseUp();

        /// <summary>
        /// Takes an offset named delta rather than a target position; check the returned bool
        /// instead of assuming the assembly moved.
        /// </summary>
        bool Move(System.Numerics.Vector3 delta);

        void Pause();

        void Resume();

        void Refresh();

        void Reset();

        void Select();

        void Step(float deltatime);

        /// <summary>
        /// UnSnap returns a bool while both Snap overloads return nothing.
        /// </summary>
        bool UnSnap();

        void Snap();

        /// <summary>
        /// The range is unsigned, so a negative range cannot be passed.
        /// </summary>
        void Snap(uint range);

        bool ShowHelpWhenSelected { get; set; }

        bool EditAssembly { get; set; }

        bool ConfiguratorEditor { get; set; }

        void AfterMoving();

        bool Observe { get; set; }

        bool Observable { get; }

        void LockScene();

        void UnLockScene();

        void Connect();

        IReadOnlyCollection<IAssembly> GetAttachments(Func<IAssembly, bool> predicate);

        /// <summary>
        /// As with the usual Try pattern, use attached only when the call returns true.
        /// </summary>
        bool TryGetAttached(string name, out IAssembly attached);
    }

    public interface IAssemblyInfo : IDisposable
    {
        /// <summary>
        /// Returns object, so callers must cast the copy to the type they expect.
        /// </summary>
        object Copy();
    }
}
