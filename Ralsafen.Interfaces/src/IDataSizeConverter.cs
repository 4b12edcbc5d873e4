/*
 * A list of size names, plus an attribute that tags code with a DataSize value.
 */
using System;

namespace Ralsafen.Interfaces
{
    public interface IDataSizeConverter
    {
        string[] Sizes { get; }
    }

    public class DATASIZEAttribute : Attribute
    {
        public DATASIZEAttribute(DataSize dataSize)
        {
            this.DataSize = dataSize;
        }

        public DataSize DataSize { get; set; }
    }
}
