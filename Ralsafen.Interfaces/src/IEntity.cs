using System;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// Extends IDisposable; Name and Position are settable, while size and EntityId are read-only.
    /// </summary>
    public partial interface IEntity : IDisposable
    {
        /// <summary>
        /// The bounding box relative to the world frame
        /// </summary>
        /// <returns>The bounding box (min, max)</returns>
        (Vector3 Min, Vector3 Max) GetBoundingBox();

        /// <summary>
        /// The parameterless overload does not show which includeChildren choice it matches, so
        /// pass the flag when it matters.
        /// </summary>
        Vector3[] GetRelatedVertices();
        Vector3[]GetRelatedVertices(bool includeChildren);

        /// <summary>
        /// The relative bounding box based on local axis
        /// </summary>
        /// <returns>The relative bounding box (min, max)</returns>
        (Vector3 Min, Vector3 Max) GetBoundingBoxForRelativeEntities();

        /// <summary>
        /// Inserter has a setter, so it can be swapped after the entity is created.
        /// </summary>
        IInserter Inserter { get; set; }

        /// <summary>
        /// The name of the entity
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// The position of the entity
        /// </summary>
        Vector3 Position { get; set; }

        /// <summary>
        /// The length of the entity
        /// </summary>
        float Length { get; }

        /// <summary>
        /// The width of the entity
        /// </summary>
        float Width { get; }

        /// <summary>
        /// The height of the entity
        /// </summary>
        float Height { get; }

        /// <summary>
        /// Resumes the entity after a user has paused
        /// </summary>
        void Resume();

        /// <summary>
        /// Resets the entity
        /// </summary>
        void Reset();

        /// <summary>
        /// Pauses the entity
        /// </summary>
        void Pause();

        /// <summary>
        /// Highlights the entity
        /// </summary>
        void Highlight();

        /// <summary>
        /// Highlights the entity with the given color
        /// </summary>
        /// <param name="color">The color to highlight</param>
        void Highlight(Color color);

        /// <summary>
        /// Dehighlights the entity
        /// </summary>
        void UnHighlight();

        /// <summary>
        /// Indicates whether the entity highlighted
        /// </summary>
        bool Highlighted { get; }
    }
}
