using Ralsafen.Interfaces.Communication.PLC;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace Ralsafen.Interfaces
{
    /// <summary>
    /// A PLC signal register. A register is addressed by Address (the byte), BitNo, Symbol and
    /// Length. Name is built as Symbol.Dbno. It can have an online Connection, and Value is
    /// untyped, so its range is given by MinValue and MaxValue. Added and Removed must be called as
    /// the register enters and leaves the solution explorer. Init runs before EntityManager
    /// initialize.
    /// </summary>
    public interface IRegister : IDisposable
    {
        /// <summary>
        /// Indicates if the register has Communication (e.g. online connection).
        /// </summary>
        Ralsafen.Interfaces.Communication.PLC.IConnection Connection { get; }

        /// <summary>
        /// Gets or sets the Active state
        /// </summary>
        bool Active { get; set; }

        /// <summary>
        /// Gets or sets the BitNo of the signal.
        /// </summary>
        short BitNo { get; set; }

        /// <summary>
        /// Gets or sets the ByteNo of the signal.
        /// </summary>
        int Address { get; set; }

        /// <summary>
        /// Gets or sets whether this object should be deletable.
        /// </summary>
        bool Deletable { get; set; }

        /// <summary>
        /// Gets or sets the Description of the signal.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Indicates if this entity has been disposed.
        /// </summary>
        /// <remarks>
        /// Once the object has been disposed, it will be removed, and unaccessible.
        /// </remarks>
        bool Disposed { get; }

        /// <summary>
        /// Gets or sets Enable state
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets the path (parents of this object)
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets or sets the PLC Id.
        /// </summary>
        ulong EntityId { get; set; }

        /// <summary>
        /// Gets the Error state.
        /// </summary>
        bool Error { get; }

        /// <summary>
        /// Gets or sets the register Id.
        /// </summary>
        int Id { get; set; }

        /// <summary>
        /// Gets the image/icon.
        /// </summary>
        ImageSource Image { get; }

        /// <summary>
        /// Gets or set length.
        /// </summary>
        int Length { get; set; }

        /// <summary>
        /// Gets or sets whether the signal should be listed in the solution explorer.
        /// </summary>
        bool ListSolutionExplorer { get; set; }

        /// <summary>
        /// Gets the Maximum value of the signal.
        /// </summary>
        ulong MaxValue { get; }

        /// <summary>
        /// Gets the Minimum value of the signal.
        /// </summary>
        long MinValue { get; }

        /// <summary>
        /// Gets the Name of the signal.
        /// Is a combination of Symbol and Dbno (Symbol.Dbno).
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets or sets normaly closed value.
        /// </summary>
        bool NormallyClose { get; set; }

        /// <summary>
        /// Gets the notification text.
        /// </summary>
        string Notification { get; }

        /// <summary>
        /// Gets or sets the Selected state.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        string Source { get; set; }

        /// <summary>
        /// Gets or sets the symbol of the signal. E.g. DI, DO, 
        /// </summary>
        string Symbol { get; set; }

        /// <summary>
        /// Gets or sets the symbol name of the signal. 
        /// </summary>
        string SymbolName { get; set; }

        /// <summary>
        /// Gets or sets the Value.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Gets the warning state.
        /// </summary>
        bool Warning { get; }

        /// <summary>
        /// Gets or sets User defined data.
        /// </summary>
        object UserData { get; set; }

        /// <summary>
        /// Gets the datasize.
        /// </summary>
        DataSize Size { get; }

        /// <summary>
        /// Stands next to Size, and both return DataSize.
        /// </summary>
        DataSize DataSize { get; }

        /// <summary>
        /// Must be called when the register has appeared in the solution explorer.
        /// </summary>
        void Added();

        /// <summary>
        /// Must be called when the register is removed from the solution explorer.
        /// </summary>
        void Removed();

        /// <summary>
        /// Reset the register.
        /// </summary>
        void Clear();

        /// <summary>
        /// Generate a list of string for model fin file export.
        /// </summary>
        List<string> Export();

        /// <summary>
        /// Intialize register. Called before EntityManager initialize.
        /// </summary>
        void Init();

        /// <summary>
        /// Refresh values and warnings.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Update register
        /// </summary>
        /// <param name="symbol">Name of signal. E.g. DI, DO</param>
        /// <param name="byteno">Sets ByteNo of the signal.</param>
        /// <param name="bitno">Sets BitNo of the signal.</param>
        /// <param name="id">Sets Id of Register (Number in the symbol list)</param>
        /// <param name="dbno">Sets Dbno (address) of datablock of the Register</param>
        /// <param name="description">Sets Description of the signal</param>
        /// <returns>True if updated successfully.</returns>
        bool Update(string symbol, int byteno, short bitno, int id, string dbno, string description);

        /// <summary>
        /// Update register
        /// </summary>
        /// <param name="symbol">Name of signal. E.g. DI, DO</param>
        /// <param name="byteno">Sets ByteNo of the signal.</param>
        /// <param name="bitno">Sets BitNo of the signal.</param>
        /// <param name="id">Sets Id of Register (Number in the symbol list)</param>
        /// <param name="dbno">Sets Dbno (address) of datablock of the Register</param>
        /// <param name="nonc">Indicates if signal is normally closed</param>
        /// <param name="description">Sets Description of the signal</param>
        /// <returns>True if updated successfully.</returns>
        bool Update(string symbol, int byteno, short bitno, int id, string dbno, bool nonc, string description);
    }

    /// <summary>
    /// Define the type of register.
    /// </summary>
    public enum Registers
    {
        /// <summary>
        /// No type defined.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// Input register.
        /// </summary>
        INPUT,

        /// <summary>
        /// Output register
        /// </summary>
        OUTPUT
    }
}
