using System;
using System.IO;

namespace Ralsafen.Interfaces
{
    public interface IAttribute : IDisposable
    {
        byte[] Data { get; set; }

        string Name { get; set; }

        /// <summary>
        /// Dirty has a public setter, so both the owner and outside callers can mark or clear it.
        /// </summary>
        bool Dirty { get; set; }

        bool CanSave { get; }

        /// <summary>
        /// For attributes #DATA_END# is added before writing this buffer.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        void SaveTo(Stream stream);
    }
}
