/*
 * Frames messages as a 4-byte int type header followed by a protobuf body, and dispatches received
 * frames to handlers registered per type. Serialize and AddHeader build outgoing frames.
 * HandleBytesReceived reads the header, looks up a typed wrapper, and the wrapper strips the
 * header, deserializes the body into T and calls the handler with the sender string. Register,
 * unregister and dispatch all share one plain Dictionary.
 */
using System;
using System.Collections.Generic;

namespace Ralsafen.Rendering.Common.Streaming.Messages
{
    public class MessageHub
    {
        private const int HeaderLength = 4;
        private readonly Dictionary<int, IMessageTypeHandlerDelegateWrapper> incomingMessageHandlers = new Dictionary<int, IMessageTypeHandlerDelegateWrapper>();

        /// <summary>
        /// Dictionary.Add throws ArgumentException if the type already has a handler, so unregister
        /// first to replace one.
        /// </summary>
        public void RegisterMessageHandler<T>(int msgType, Action<T, string> handle)
        {
            incomingMessageHandlers.Add(msgType, new MessageTypeHandlerDelegateWrapper<T>(handle));
        }

        public void UnRegisterMessageHandler(int msgType)
        {
            incomingMessageHandlers.Remove(msgType);
        }

        public void HandleBytesReceived(byte[] bytes, string sender)
        {
            // Frames shorter than the header are dropped silently. A null array passes this check
            // because the lifted comparison is false, so BitConverter then throws, and the catch
            // below logs it.
            if (bytes?.Length < HeaderLength) return;
            // Failures in header parsing, deserialization or the handler itself are logged and
            // swallowed, so no exception reaches the caller.
            try
            {
                var msgType = GetMessageType(ref bytes);
                // Message types with no registered handler are ignored.
                if (incomingMessageHandlers.TryGetValue(msgType, out var handler))
                {
                    handler.Process(bytes, sender);
                }
            }
            catch (Exception e)
            {
                Log.Exception(e);
            }
        }

        private static int GetMessageType(ref byte[] header)
        {
            // The header is read in the machine's byte order, the same order GetBytes uses in
            // AddHeader.
            return BitConverter.ToInt32(header, 0);
        }

        private static T Deserialize<T>(byte[] body)
        {
            using (var stream = new System.IO.MemoryStream(body))
            {
                return ProtoBuf.Serializer.Deserialize<T>(stream);
            }
        }

        public static byte[] Serialize<T>(int msgType, T msg)
        {
            using (var stream = new System.IO.MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, msg);
                return AddHeader(msgType, stream.ToArray());
            }
        }

        public static byte[] AddHeader(int msgType, byte[] body)
        {
            // Example: type 4 with a 10-byte body gives a 14-byte array, with the header in bytes
            // 0 to 3 and the body starting at byte 4.
            var result = new byte[HeaderLength + body.Length];
            var header = BitConverter.GetBytes(msgType);
            Array.Copy(header, 0, result, 0, header.Length);
            Array.Copy(body, 0, result, HeaderLength, body.Length);
            return result;
        }

        private interface IMessageTypeHandlerDelegateWrapper
        {
            void Process(byte[] bytes, string sender);
        }

        /// <summary>
        /// The wrapper captures T, so handlers for different message types can sit behind one
        /// non-generic interface in the dictionary.
        /// </summary>
        private class MessageTypeHandlerDelegateWrapper<T> : IMessageTypeHandlerDelegateWrapper
        {
            private readonly Action<T, string> handler;
            public MessageTypeHandlerDelegateWrapper(Action<T, string> messageHandler)
            {
                handler = messageHandler;
            }

            public void Process(byte[] incomingBytes, string sender)
            {
                if (incomingBytes.Length < HeaderLength) return;
                // The body is copied out without the header before it is deserialized.
                var bytes = new byte[incomingBytes.Length - HeaderLength];
                Array.Copy(incomingBytes, HeaderLength, bytes, 0, bytes.Length);
                handler.Invoke(Deserialize<T>(bytes), sender);
            }
        }
    }
}
