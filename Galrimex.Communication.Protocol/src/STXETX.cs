/*
 * Frames messages over TCP between an STX byte (0x02) and an ETX byte (0x03). Received reads one
 * byte at a time into a fixed buffer: STX resets the fill count, ETX delivers the bytes collected
 * so far, and any other byte is appended. Send wraps the payload in the two markers.
 */
using System;
using System.Timers;
using System.ComponentModel;

using Galrimex.Utils;
namespace Galrimex.Communication.Protocol 
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class STXETX : TCP
    {
        private string strres       = string.Empty;
		private byte [] data = new byte [MAXBUFFERSIZE];
		private int count = 0;
		private byte ETX = 0x03;
		private byte STX = 0x02;

		public STXETX (int port , bool bufferEnabled) : base(port, bufferEnabled) 
	    {
	    }
		public STXETX (int port, string ip, bool bufferEnabled): base(port, ip, bufferEnabled) 
	    { 
	    }

	    public override void ConnectionEstablished() 
	    {
            EmptyQueue();
			Read(1);
	    }
		
	    public byte[] encode(byte[] data)
		{
            byte[] encodeddata = new byte [data.Length + 2];
            encodeddata[0]=STX;
            encodeddata[encodeddata.Length-1]=ETX;
            for (int i=0; i<data.Length; i++)
			{
                encodeddata[i+1]=data[i];
			}

            return encodeddata;
        }

        /// <summary>
        /// Bytes that arrive before an STX are collected too, but the next STX throws them away. A
        /// frame longer than MAXBUFFERSIZE overruns the buffer, and the exception disconnects. A
        /// payload byte equal to STX or ETX would end or restart the frame, because nothing escapes
        /// them.
        /// </summary>
        protected override void Received (byte [] data, int length) {
            try
            {	
                if (data[0] == STX)
                {
                    count = 0;
                }
                else
                {
                    if (data[0] == ETX)
                    {
                        this.NotifySocketDataRecived(Converting.CopyBytes(0,this.data,count));
                    }
                    else
                    {
                        this.data[count++] = data[0];
                    }
                }
                Read(1);
           }
			catch
			{
				Disconnect(true);
			}
        }

		
		public override bool Send(string message)
		{
			return Send(Converting.StringToBytes(message));
		}

		public override bool Send(byte [] byData)
		{
			try
			{
                return Write(encode(byData));
			}
			catch(Exception e)
			{
				Disconnect(true);
				NotifyDiagnostic(e.Message);
				return false;
			}
		}
    }
}
