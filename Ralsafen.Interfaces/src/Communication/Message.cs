/*
 * Holds a fixed-size byte buffer. LogEvent starts with an empty handler, so it can be invoked
 * before anyone subscribes.
 */
using System;

namespace Ralsafen.Interfaces.Communication
{
    public class Message
    {
        public Message(int messageSizeInBytes)
        {
            this.data = new byte[messageSizeInBytes];

            this.LogEvent += message => { };
        }

        public Action<string> LogEvent { get; set; }

        public byte[] Data => this.data;

        public int NumberOfDigits => 0;

        private byte[] data;
    }
}
