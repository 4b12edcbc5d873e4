/*
 * Builds its message from the expected thread name and the name of the thread constructing it, so
 * create it on the offending thread.
 */
using System;
using System.Threading;

namespace Ralsafen.Common.Exceptions {
    public class InvalidThreadException : Exception {
        public InvalidThreadException(string expectedThreadName) : base("Expected Thread '" + expectedThreadName + "'. Was '" + Thread.CurrentThread.Name + "'") { }
    }
}
