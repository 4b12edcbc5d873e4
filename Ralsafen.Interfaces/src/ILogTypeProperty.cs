using System;
namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A generic interface defining the log type properties. This can be used to indicate color/text for e.g. Errors, Warnings and Information.
    /// </summary>
    /// <typeparam name="T">Generic indicating the desired log property.</typeparam>
    public interface ILogTypeProperty<T>
    {
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T None { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Action { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Communication { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Error { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T System { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Debug { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Warning { get; set; }
        /// <summary>
        /// Sets and gets the log property settings.
        /// </summary>
        T Information { get; set; }
    }
}
