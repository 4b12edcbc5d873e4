using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// ActionPoint collection interface
    /// </summary>
    public interface IActionPointCollection : IEnumerable
    {
        /// <summary>
        /// Indicates the size of ActionPoint
        /// </summary>
        float Size { get; set; }

        /// <summary>
        /// Indicates the ActionPoints that are used in the model
        /// </summary>
        /// <value>Returns a dictionary of used ActionPoints</value>
        IReadOnlyDictionary<string, IActionPoint> Used { get; }

        /// <summary>
        /// The color of selected ActionPoint
        /// </summary>
        Color SelectedColor { get; set; }

        /// <summary>
        /// The color of unselected ActionPoints
        /// </summary>
        Color UnSelectedColor { get; set; }

        /// <summary>
        /// The count of ActionPoints
        /// </summary>
        /// <value>Returns the count of ActionPoints as integer</value>
        int Count { get; }

        /// <summary>
        /// Resolves the string name of the ActionPoint
        /// </summary>
        /// <param name="name">The name of the ActionPoint</param>
        /// <returns>Returns the ActionPoint</returns>
        IActionPoint Resolve(string name);

        /// <summary>
        /// Adds an ActionPoint to the ActionPoints collection
        /// </summary>
        /// <param name="item">The ActionPoint to be added</param>
        void Add(IActionPoint item);

        /// <summary>
        /// Clears all ActionPoints
        /// </summary>
        void Clear();

        /// <summary>
        /// Returns the ActionPoint which is within range of the position defined by input parameter of type Vector3
        /// </summary>
        /// <param name="position">A Vector3 type position</param>
        IActionPoint Get(Vector3 position);

        /// <summary>
        /// Returns the ActionPoint which is at the position defined by input parameter of type Vector3
        /// </summary>
        /// <param name="position">A Vector3 type position</param>
        IActionPoint GetAtPosition(Vector3 position);

        /// <summary>
        /// Returns the ActionPoint which is within range of the position defined by input parameters of type float (x, y, z)
        /// </summary>
        /// <param name="x">The x position as type float</param>
        /// <param name="y">The y position as type float</param>
        /// <param name="z">The z position as type float</param>
        /// <returns>Returns the ActionPoint that matches the given position</returns>
        IActionPoint Get(float x, float y, float z);

        /// <summary>
        /// Indicates whether a given ActionPoint has been used (inserted) in the model
        /// </summary>
        /// <param name="actionpoint">The ActionPoint to check</param>
        /// <returns>Returns true if the ActionPoint has been used, false if not</returns>
        bool IsUsed(IActionPoint actionpoint);

        /// <summary>
        /// Returns a list of ActionPoints which are within range of the position defined by the input parameter of type Vector3
        /// </summary>
        /// <param name="position">A Vector3 type position</param>
        List<IActionPoint> GetInRange(Vector3 position);

        /// <summary>
        /// Returns a list of ActionPoints within range that are owned by an assembly
        /// </summary>
        /// <param name="position">A Vector3 type position</param>
        List<IActionPoint> GetInRangeOfAssembly(Vector3 position);
    }
}
