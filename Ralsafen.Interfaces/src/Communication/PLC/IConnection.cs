using System.Collections.Generic;

namespace Ralsafen.Interfaces.Communication.PLC
{
    /// <summary>
    /// The Connection Class is partly an abriviation for DataOutput data from a component
    /// in your model to an external application for use as inputs.
    /// The connection class handles inputs sent from your external application to your model.
    /// </summary>
    public interface IConnection : Interfaces.IConnection
    {
        /// <summary>
        /// The short name also exists as Interfaces.IConnection in the parent namespace, which this
        /// interface extends. Inside this namespace the short name means this type.
        /// </summary>
        event InputDataReceivedEvent OnInputDataReceived;

        event BufferSourceAddedEvent OnBufferSourceAdded;

        event InputReceivedEvent OnInputReceived;

        event ValidateUserInputEvent OnValidate;

        bool Active(IRegister register);

        Conversions Conversion { get; }

        IBuffer GetBuffer(IRegister register);

        Units Size { get; set; }

        bool EnableSource { get; }

        Directions Direction { get; }

        string Convert(string source);

        string DefaultSourceName(Registers register);

        /// <summary>
        /// The buffers are keyed by source name in a SortedDictionary. With the default string
        /// comparer, the order is culture-sensitive rather than ordinal.
        /// </summary>
        SortedDictionary<string, IBufferInput> InputBuffer { get; }

        SortedDictionary<string, IBufferOutput> OutputBuffer { get; }

        void Send(byte[] data);

        /// <summary>
        /// The offset overload places data at a position; the one-argument form takes no position.
        /// </summary>
        void Send(byte[] data, int offset);

        void Send(IRegister output, object data);

        /// <summary>
        /// Returns false when the input is rejected, and the message comes back through the ref
        /// argument.
        /// </summary>
        bool ValidateUserInput(ref string errormessage);

        bool UseBitNumber(string source);

        List<string> Sources(IRegister register);
    }
}
