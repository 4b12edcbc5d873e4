using System;
using System.ComponentModel;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an Cad Layout
    /// </summary>
    public interface ICadLayout : INotifyPropertyChanged, IDisposable
    {
        object CadProperties { get; }
        /// <summary>
        /// Whether to go through 3Ds to make it flatten as a 2D plane
        /// </summary>
        bool Flatten { get; set; }
        /// <summary>
        /// CAD visibility setting. 
        /// </summary>
        CadLayoutVisibility CadVisibility { get; set; }
        /// <summary>
        /// Offset of the Cad layout.
        /// </summary>
        Vector3 Offset { get; set; }
        /// <summary>
        /// The first scale factor applied to the Cad layout.
        /// </summary>
        float Scale { get; set; }
        /// <summary>
        /// The yaw rotation of the Cad layout.
        /// </summary>
        float Yaw { get; set; }

        /// <summary>
        /// The color of the Cad layout.
        /// </summary>
        Color Color { get; set; }

        bool Disposed { get; }

        bool Empty { get; }

        /// <summary>
        /// Gets the x, z-dimentions of the cad
        /// </summary>
        float Length { get; }

        float Width { get; }
        /// <summary>
        /// Bounds cover only x and z; the interface exposes no y extent.
        /// </summary>
        float MaxX { get; }
        float MinX { get; }
        float MaxZ { get; }
        float MinZ { get; }

        int VerticeCount { get; }

        /// <summary>
        /// Read returns nothing, so Empty and VerticeCount are the only signs here of what it
        /// loaded.
        /// </summary>
        void Read(string filename);

        void Clear();
    }
}
