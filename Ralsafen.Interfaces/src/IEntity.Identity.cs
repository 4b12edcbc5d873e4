using System;
using System.Windows.Media;
using System.ComponentModel;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Defines an Ralsafen graphical object
    /// </summary>
    public partial interface IEntity : IDisposable
    {
        /// <summary>
        /// Raised when Name changes, so that others can follow a rename, for example to refresh a
        /// listing.
        /// </summary>
        event EventHandler<NameChangedEventArgs> OnNameChanged;
        
        /// <summary>
        /// If true the entity is updated and visible
        /// </summary>
        bool Enabled { get; set; }
        
        /// <summary>
        /// Returns the unique entity identifier
        /// </summary>
        [Browsable(false)]
        ulong EntityId { get; }

        /// <summary>
        /// Returns a pngimage of the entity
        /// </summary>
        [Browsable(false)]
        ImageSource Image { get; }

        /// <summary>
        /// If true the object will be listed in the solution explorer
        /// </summary>
        bool ListSolutionExplorer { get; set; }
        
        /// <summary>
        /// Returns the parent of this entity
        /// </summary>
        IEntity Parent { get; set; }

        /// <summary>
        /// If true the entity will be marked in 3D and will be shown in property explorer
        /// </summary>
        bool Selected { get; set; }
        
    }
}
