using System;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ralsafen.Interfaces
{

    /// <summary>
    /// The section object will have properties defined by this interface. The object defang the size and look of a model floor in Ralsafen.
    /// </summary>
    public interface ISection : IPersistablePropertyOwner, IDisposable
    {

        /// <summary>
        /// Event fired when the section is renamed
        /// </summary>
        event EventHandler<NameChangedEventArgs> OnNameChanged;

        /// <summary>
        /// Event fired when the section is disposed
        /// </summary>
        event EventHandler OnDisposed;

        /// <summary>
        /// Gets or sets the name of the section
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets or sets the filename used when the floor is imported from AutoCad
        /// </summary>
        string AutoCadFileName { get; set; }

        /// <summary>
        /// Indicates if the section is enabled
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets the visible property, which indicate if the entire section is visible
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the visible property, which indicate if the floor is visible
        /// </summary>
        bool VisibleFloor { get; set; }

        /// <summary>
        /// Indicate whether or not the floor is locked
        /// </summary>
        bool Locked { get; set; }

        /// <summary>
        /// Gets a list of the assemblies in this section
        /// </summary>
        IReadOnlyCollection<IAssembly> Assemblies { get; }

        /// <summary>
        /// Gets the number of assemblies in this section
        /// </summary>
        int AssemblyCount { get; }

        /// <summary>
        /// Gets / Sets the length of this section
        /// </summary>
        float Length { get; set; }

        /// <summary>
        /// Gets / Sets the width of this section
        /// </summary>
        float Width { get; set; }

        /// <summary>
        /// Gets / Sets the position of this section
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// Gets the yaw of this section
        /// </summary>
        float Yaw { get; }

        /// <summary>
        /// Gets / sets the color of this section
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Sets the floor image of this section
        /// </summary>
        BitmapSource FloorImage { set; }

        /// <summary>
        /// Gets / sets the floor texture file of this section
        /// </summary>
        string FloorTextureFile { get; set; }

        /// <summary>
        /// Gets / sets the grid enabled property of this section
        /// </summary>
        bool GridEnabled { get; set; }

        /// <summary>
        /// Gets / sets whether the bounds are visible
        /// </summary>
        bool BoundsVisible { get; set; }

        /// <summary>
        /// Fit the section to match the assemblies
        /// </summary>
        void Fit();

        /// <summary>
        /// Sets the floor size of the section
        /// </summary>
        /// <param name="length">The preferred length</param>
        /// <param name="width">The preferred width</param>
        void SetSize(float length, float width);

        /// <summary>
        /// Try to pick the specified source and direction 
        /// </summary>
        /// <param name="rayStart">The start of the ray</param>
        /// <param name="rayDirection">The direction of the ray</param>
        /// <param name="hitPosition">The position where the ray hits</param>
        /// <returns>True if the ray hits</returns>
        bool TryPick(Vector3 rayStart, Vector3 rayDirection, out Vector3 hitPosition);
    }
}
