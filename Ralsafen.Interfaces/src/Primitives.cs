/*
 * Shared enums for image formats, measurement systems, rigid shapes, collision flags, undo actions
 * and privilege levels.
 */
using System;
using Ralsafen.Interfaces.Communication.PLC;
using System.Numerics;

namespace Ralsafen.Interfaces
{
    public enum ImageFileFormat
    {
        Bmp,
        Jpg,
        Png
    }

    public enum MeasurementSystems
    {
        [System.ComponentModel.Description("Metric")]
        Metric,
        [System.ComponentModel.Description("Imperial")]
        Imperial
    }

    #region Rigids
    /// <summary>
    /// XmlSerializer writes enum members by name, so renaming a member stops older XML from reading
    /// back.
    /// </summary>
    [System.Xml.Serialization.XmlType(TypeName = "Load.Rigid")]
    public enum Rigids
    {
        None,
        Box,
        Rounded,
        Dice,
        Sphere,
        Convex
    }

    /// <summary>
    /// Each member is a distinct power of two, so collision kinds combine. For example, Sensor |
    /// Load = 1 | 16 = 17.
    /// </summary>
    [Flags]
    public enum Collisions
    {
        None = 0,
        Sensor = 1,
        Straight = 2,
        Material = 4,
        Motor = 8,
        Load = 16
    }

    public enum UndoActions
    {
        ReCreate,
        Inserted,
        Attach,
        UnAttach
    }

    /// <summary>
    /// Values run from None = 0 up to Custom = 7, so inserting a member shifts the numbers of every
    /// member after it.
    /// </summary>
    public enum Privileges
    {
        None = 0,
        Viewer,
        Tester,
        Commissioner,
        Builder,
        Developer,
        Server,
        Custom
    }
    #endregion
}
