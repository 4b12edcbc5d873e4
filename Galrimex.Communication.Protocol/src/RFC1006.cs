/*
 * Carries byte messages over TCP in RFC 1006 framing, where every packet starts with a 4-byte TPKT
 * header whose length field sizes the read of the TPDU that follows. Received alternates between
 * those two reads. It checks the connection request or confirm against the configured TSAPs and
 * connection ID, rebuilds messages split over data TPDUs without the end-of-transfer flag, and
 * passes whole messages to DataReceived. Send cuts outgoing data into pieces that fit MaxTPDUBytes
 * and encodes each one with a 7-byte header. Two timers, fed by the receive path, send a one-byte
 * zero sign of life and call Reestablish when no data TPDU arrives in time.
 */
using System;
using System.Collections;
using System.Threading;
using System.Timers;
using System.ComponentModel;


using Galrimex.Utils;
namespace Galrimex.Communication.Protocol 
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RFC1006 : TCP
	{
		/// <summary>
		/// Carries the TSAPs and connection ID read from a checked handshake TPDU to event
		/// handlers; sign-of-life events pass a fresh instance with these fields left at their
		/// defaults.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public class ConnectionArgs
        {
            public int ConnectionID;
            public byte[] LocalTSAP;
            public byte[] RemoteTSAP;
            
            public ConnectionArgs() { }
        }

		public delegate void ConnectionConfirmedEvent(ConnectionArgs args);
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event ConnectionConfirmedEvent ConnectionConfirmed;
		
		public delegate void ConnectionRequestEvent(ConnectionArgs args);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event ConnectionRequestEvent ConnectionRequest;
		
		public delegate void SignOfLifeEvent(ConnectionArgs args);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event SignOfLifeEvent SignOfLife;
		
		public delegate void SignOfLifeTimeoutEvent(ConnectionArgs args);
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event SignOfLifeTimeoutEvent SignOfLifeTimeout;
        
        /// <summary>
        /// Connection ID from the last accepted connection request, kept as text;
        /// CreateConnectionConfirmed parses it back with Int16.Parse, so it must be set before that
        /// call.
        /// </summary>
        private string id;
        /// <summary>
        /// Payloads of data TPDUs received without the end-of-transfer flag, kept in arrival order;
        /// they are joined and cleared when the flagged piece arrives, and also cleared on each new
        /// connection.
        /// </summary>
        private ArrayList listOfSplits = new ArrayList();
        private string strres = string.Empty;
        /// <summary>
        /// Set only after this side has written a connection request; a connection confirm is
        /// accepted only while it is true.
        /// </summary>
        private bool waitforConnectionConfirm = false; 
        /// <summary>
        /// Selects what the next Received call holds: true means a 4-byte TPKT header, false means
        /// a TPDU body of msglen bytes.
        /// </summary>
        private bool waitingforheader = false;
        private System.Timers.Timer signoflifeInterval;
        private System.Timers.Timer signoflifeTimeout;
        /// <summary>
        /// TPDU length from the last TPKT header, which is the packet length minus the 4 header
        /// bytes; getTSAP and GetData bound their reads with it.
        /// </summary>
        private int msglen;

        private SocketInfoRFC1006 rfc1006info = new SocketInfoRFC1006();
				
		/// <summary>
		/// Bytes that encode puts before the payload: 4 TPKT bytes, then the length indicator, the
		/// TPDU code and the end-of-transfer byte. Each outgoing piece therefore carries at most
		/// MaxTPDUBytes minus this.
		/// </summary>
		const int RFC1006DATAHEADER			=   7;
		const int RFC1006TPKTHEADER			=	4;
		const int CO						=	1;
		const int ET						=	2;

		[EditorBrowsable(EditorBrowsableState.Never)]
        public RFC1006(int port , string ip, bool bufferEnabled, SocketInfoRFC1006 rfc1006info):base(port , ip, bufferEnabled) {
            this.rfc1006info = rfc1006info;
            InitSignOfLifeTimer();
        } 
		[EditorBrowsable(EditorBrowsableState.Never)]
        public RFC1006(int port , bool bufferEnabled, SocketInfoRFC1006 rfc1006info):base(port, bufferEnabled) {
            this.rfc1006info = rfc1006info;
            InitSignOfLifeTimer();
        } 

        /// <summary>
        /// Both timers are created stopped and repeating, and start only after the handshake when
        /// SignOfLife is on. The interval timer sends a sign of life every period. Every data TPDU
        /// restarts the timeout timer, so it fires only when none arrives within SignOfLifeTimeout.
        /// </summary>
        private void InitSignOfLifeTimer() {
            signoflifeInterval = new System.Timers.Timer();
            signoflifeInterval.Elapsed +=new ElapsedEventHandler(signoflifeInterval_Elapsed);
            signoflifeInterval.Interval = rfc1006info.SignOfLifeInterval;
            signoflifeInterval.AutoReset = true;
            signoflifeInterval.Enabled = false;

            signoflifeTimeout = new System.Timers.Timer();
            signoflifeTimeout.Elapsed +=new ElapsedEventHandler(signoflifeTimeout_Elapsed);
            signoflifeTimeout.Interval = rfc1006info.SignOfLifeTimeout;
            signoflifeTimeout.AutoReset = true;
            signoflifeTimeout.Enabled = false;
        }

        /// <summary>
        /// Reads the two TSAP fields and the source reference of a connection confirm TPDU. The
        /// second TSAP field must equal the configured LocalTSAP, the first must equal RemoteTSAP,
        /// and the reference must equal ConnectionID. Any mismatch disconnects, reports and returns
        /// null. A TSAP running past the TPDU makes getTSAP throw, which reaches the catch in
        /// Received.
        /// </summary>
        private ConnectionArgs ValidateConnectionConfirmed(byte [] cc, int length)
        {
            ConnectionArgs args = new ConnectionArgs();
            // The first TSAP field starts at offset 12, with its length at 11; the second follows
            // its 0xc2 code and its own length byte. Example: cc[11] = 2 puts the second length at
            // 15 and its bytes from 16.
            byte []localtsap = getTSAP(12 + cc[11] + 2, cc[12 + cc[11] + 1], cc);
            byte []remotetsap = getTSAP(12, cc[11], cc);
            // Bytes 4 and 5 of the TPDU hold the peer's source reference.
            int connectionid = Converting.Bytes2Int16(cc[4], cc[5]);

            if (!Compare(localtsap, Hex2Bytes(rfc1006info.LocalTSAP) ))
            {
                Disconnect(true);
                NotifyDiagnostic("(port = " + this.port + "): TSAP is illigal: Local TSAP = " + Converting.Bytes2String(localtsap) + " and Remote TSAP = " + Converting.Bytes2String(remotetsap) + " - expecting Local TSAP to be " + rfc1006info.LocalTSAP);
                return null;
            }
            if (!Compare(remotetsap, Hex2Bytes(rfc1006info.RemoteTSAP) ))
            {
                Disconnect(true);
                NotifyDiagnostic("(port = " + this.port + "): TSAP is illigal: Local TSAP = " + Converting.Bytes2String(localtsap) + " and Remote TSAP = " + Converting.Bytes2String(remotetsap) + " - expecting Remote TSAP to be " + rfc1006info.RemoteTSAP);
                return null;
            }
            if (connectionid != rfc1006info.ConnectionID)
            {
                Disconnect(true);
                NotifyDiagnostic("(port = " + this.port + "): ConnectionId do not match: " + connectionid + " != " + rfc1006info.ConnectionID  );
                return null;
            }
        
            args.LocalTSAP = localtsap;
            args.RemoteTSAP = remotetsap;            
            args.ConnectionID = connectionid;


            return args;
        }

        /// <summary>
        /// Checks a connection request the way ValidateConnectionConfirmed checks a confirm, but
        /// with the roles mirrored: the first TSAP field is compared to the configured RemoteTSAP
        /// and the second to LocalTSAP. The source reference is returned as the connection ID
        /// without being compared. Any exception, such as an out-of-range TSAP, disconnects,
        /// reports the raw bytes and returns null, which Received treats as a rejected request.
        /// </summary>
        private ConnectionArgs ValidateConnectionRequest(byte [] cr, int length)
        {
            ConnectionArgs args = new ConnectionArgs();

            try
            {
                if(!isConnectionRequest(cr))
                {
                    Disconnect(true);
                    NotifyDiagnostic("(port = " + this.port + "): Waiting for Connection Request, got illigal data (" + Converting.PrintBytesAsHex(cr,8) + ".....)");
                }
                byte []remotetsap = getTSAP(12 + cr[11] + 2, cr[12 + cr[11] + 1], cr);
                byte []localtsap = getTSAP(12, cr[11], cr);

                if (!Compare(localtsap, Hex2Bytes(rfc1006info.RemoteTSAP) ))
                {
                    Disconnect(true);
                    NotifyDiagnostic("(port = " + this.port + "): TSAP is illegal: Local TSAP = " + Converting.Bytes2String(localtsap) + " and Remote TSAP = " + rfc1006info.RemoteTSAP);
                    return null;
                }
                if (!Compare(remotetsap, Hex2Bytes( rfc1006info.LocalTSAP) ))
                {
                    Disconnect(true);
                    NotifyDiagnostic("(port = " + this.port + "): TSAP is illegal: Local TSAP = " + Converting.Bytes2String(localtsap) + " and Remote TSAP = " + rfc1006info.RemoteTSAP);
                    return null;

                }

                int connectionid = Converting.Bytes2Int16(cr[4],cr[5]);

                args.LocalTSAP = localtsap;
                args.RemoteTSAP = remotetsap;            
                args.ConnectionID = connectionid;

                
                return args;
            }
            catch(Exception e)
            {
                Disconnect(true);
                NotifyDiagnostic("(port = " + this.port + "): " + e.Message + "(" + Converting.PrintBytes(cr) + ")");
                return null;
            }
            
        }

        /// <summary>
        /// Compares byte by byte; a null on either side or a difference in length counts as
        /// unequal.
        /// </summary>
        private bool Compare(byte [] b1, byte [] b2) 
        {
            if(b1 == null) 
                return false;
            if(b2 == null)
                return false;
            if(b1.Length != b2.Length)
                return false;
            for(int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Copies length bytes starting at startbyte and refuses any range that would leave the
        /// current TPDU (msglen) or the buffer; the exception names the start and length that
        /// failed.
        /// </summary>
        private byte [] getTSAP(int startbyte, int length, byte[] data)
        {
            if (startbyte < 0 || length < 0 || startbyte + length > msglen || startbyte + length > data.Length)
                throw new Exception("TSAP exceeds message length (start = " + startbyte + ", length = " + length + ")");
            byte []result = new byte [length];
            for(int i = 0; i < length; i++)
            {
                result[i] = data[startbyte + i];
            }
            return result;
        }

        /// <summary>
        /// Byte 1 of a TPDU body is its type code: 0xe0 for a connection request, 0xd0 for a
        /// confirm, 0xf0 for data.
        /// </summary>
        private bool isConnectionRequest(byte[] data) {
            if (data[1] == 0xe0) {
                return true;
            }
            else return false;
        }

        private bool isConnectionConfirmed(byte[] data) {
            if (data[1] == 0xd0) {
                return true;
            }
            else return false;
        }

        private bool isData(byte[] data) {
            if (data[1] == 0xf0) {
                return true;
            }
            else return false;
        }    

        /// <summary>
        /// Strips the 3-byte data TPDU header (length indicator, code, end-of-transfer byte) by
        /// taking msglen − 3 bytes from offset 3.
        /// </summary>
        byte [] GetData (byte [] message) {
            return Converting.CopyBytes(3,message,(msglen-3));    
        }


        /// <summary>
        /// In byte 2, 0x80 marks the last piece of a message and 0x00 a piece with more to follow;
        /// any other value disconnects and throws, and the catch in Received reports it.
        /// </summary>
        private bool isEndOfTransfer(byte [] data)
        {
            if (data[1] == 0xf0)
            {
                if (data[2] == 0x80)
                    return true;
                else if (data[2] == 0x00)
                    return false;
                else
                {
                    Disconnect(true);
                    throw(new Exception("Received data with an unknown 'ET' value (" + data[2] + ")"));
                }
            }
            else return false;
        }
    

        /// <summary>
        /// A sign of life is a data TPDU of exactly 4 bytes with a zero payload byte: the 3-byte
        /// header plus the single zero that SendSignOfLife sends. Any longer payload, even one that
        /// starts with zero, is user data.
        /// </summary>
        private bool isSignOfLife(byte [] data, int length)
        {
            if (length == 4 && data[3] == 0)
                return true;
            else return false;
        }



		/// <summary>
		/// Drops any half-built message left from an earlier connection, then starts the receive
		/// cycle with a header read.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ConnectionEstablished()
		{
			listOfSplits.Clear();
			waitingforheader = true;
			Read(RFC1006TPKTHEADER);
		}
	

		/// <summary>
		/// Driven by the reads it requests. A header read sets msglen and asks for the body, and
		/// each body branch asks for the next header before returning, unless it disconnects. Any
		/// exception clears waitforConnectionConfirm, disconnects and reports.
		/// </summary>
		protected override void Received (byte [] data, int length) 
				
		{		
			try
			{
				if (waitingforheader)
				{
					waitingforheader = false;
					// A TPKT header must start with version 3. Example: a length field of 22
					// leaves msglen = 18 bytes of TPDU to read next.
					if (data[0] == 0x03)
						msglen = Converting.Bytes2Int16(data[2], data[3]) - RFC1006TPKTHEADER;
					else
					{
						Disconnect(true);
						NotifyDiagnostic("Got Unexpected data - waiting for a header (" + Converting.PrintBytesAsHex(data,4) + ".....)" );					
						return;
					}

					// Fewer than 3 bytes cannot hold even a data TPDU header, and GetData and the
					// type checks index into that header.
					if (msglen < 3)
					{
						Disconnect(true);
						NotifyDiagnostic("(port = " + this.port + "): Got illegal TPKT length (" + Converting.PrintBytesAsHex(data,4) + ")" );
						return;
					}

					Read(msglen);
					return;
				}


				ConnectionArgs arg;
				if (isConnectionConfirmed(data))
				{
					if (!rfc1006info.SendConnectionRequest)
					{
						Disconnect(true);
						NotifyDiagnostic("(port = " + this.port + "): Got Connection Confirmed unexpected (" + Converting.PrintBytesAsHex(data, 8) + ".....)" );					
					}

					// A confirm counts only after ChangingState has sent a request. On success the
					// sign-of-life timers start, handlers are notified and the header cycle
					// resumes.
					if(waitforConnectionConfirm)
					{
						arg = ValidateConnectionConfirmed(data,length);
						if (arg == null) return;
						waitforConnectionConfirm = false;
						if (rfc1006info.SignOfLife)
						{
							signoflifeInterval.Start();
							signoflifeTimeout.Start();
						}
						EmptyQueue();
						NotifyConnectionConfirmed(arg);
						Read(RFC1006TPKTHEADER);	
						waitingforheader = true;
					}
					else
					{
						Disconnect(true);
						NotifyDiagnostic("(port = " + this.port + "): Got Connection Confirmed unexpected (" + Converting.PrintBytesAsHex(data,8) + ".....)" );	
					}
				}
				else if (isConnectionRequest(data))
				{
					if (rfc1006info.SendConnectionRequest)
					{
						Disconnect(true);
						NotifyDiagnostic("(port = " + this.port + "): Got Connection Request unexpected (" + Converting.PrintBytesAsHex(data, 8) + ".....)");
						return;
					}

					// A rejected request leaves the socket waiting for the header of another
					// request instead of ending the receive cycle.
					arg = ValidateConnectionRequest(data,length);
					if (arg == null)
					{
						// Connection rejected, wait for next connection request
						waitingforheader = true;
						Read(RFC1006TPKTHEADER);							
						return;
					}
				
					// Takes the peer's TPDU size parameter and turns it into bytes as 2 to that
					// power; for example, 10 gives 1024, which then caps the pieces Send builds.
					// id and MaxTPDUSize must be set before CreateConnectionConfirmed runs,
					// because it reads id and echoes MaxTPDUSize.
					rfc1006info.MaxTPDUSize = data[9];
					id = Converting.Bytes2Int16(data[4],data[5]).ToString();
					rfc1006info.MaxTPDUBytes = (int)Math.Pow(2.0, (double) rfc1006info.MaxTPDUSize);
					Write(CreateConnectionConfirmed());

			
					if (rfc1006info.SignOfLife)
					{
						signoflifeInterval.Start();
						signoflifeTimeout.Start();
					}
					EmptyQueue();
					NotifyConnectionRequest(arg);

					waitingforheader = true;
					Read(RFC1006TPKTHEADER);
				}
				else if (isData(data))
				{
					// Every data TPDU, a sign of life included, counts as proof that the peer is
					// alive.
					if (rfc1006info.SignOfLife)
					{
						//reset the signof life timeout
						signoflifeTimeout.Stop();
						signoflifeTimeout.Start();
					}

					// Sign-of-life TPDUs are consumed here and never reach DataReceived or
					// listOfSplits.
					if (isSignOfLife(data,length))
					{
						NotifySignOfLife(new ConnectionArgs());
						waitingforheader = true;
						// Only a side without its own sign of life answers, so two sides that both
						// send one do not echo each other's back and forth.
						if (!rfc1006info.SignOfLife) SendSignOfLife();
						Read(RFC1006TPKTHEADER);				
						return;
					}
					
					int totallength = 0;
					int index = 0;
					// A flagged piece with nothing stored is delivered directly; otherwise it is
					// appended and all pieces are joined in order. Example: pieces of 1017, 1017
					// and 466 bytes give one 2500-byte message.
					if (isEndOfTransfer(data))
					{
						byte [] res;
						
						if (listOfSplits.Count == 0)
						{						
							byte [] retdata  = GetData(data);
							DataReceived(retdata);
						}
						else
						{
							listOfSplits.Add(GetData(data));
							foreach (byte [] msg in listOfSplits)
							{
								totallength = totallength + msg.Length;
							}

							res = new byte[totallength]; 

							foreach (byte [] msg in listOfSplits)
							{
								for (int j = 0; j < msg.Length; j++)
								{
									res[index] = msg[j];
									index++;
								}
							}
							DataReceived(res);
							listOfSplits.Clear();
						}
					}
					else
					{
						// Unflagged pieces are held until the flagged one arrives, and nothing is
						// delivered yet.
						listOfSplits.Add(GetData(data));
					}
					
					waitingforheader = true;	
					Read(RFC1006TPKTHEADER);
				}
				else
				{
					Disconnect(true);
					NotifyDiagnostic("(port = " + this.port + "): Got unknown message type (" + Converting.PrintBytesAsHex(data,16) + ".....)" );					
				}
			}
			catch(Exception e)
			{
				waitforConnectionConfirm = false; 
				Disconnect(true);
				NotifyDiagnostic("(port = " + this.port + "): " + e.Message);
			}
		}

		


		/// <summary>
		/// Called once for each rebuilt message; subclasses can override it, and this version
		/// forwards the message to NotifySocketDataRecived.
		/// </summary>
		protected virtual void DataReceived(byte []data)
		{

			
			NotifySocketDataRecived(data);
		}

		/// <summary>
		/// When SendConnectionRequest is set, reaching Connected sends the request and sets
		/// waitforConnectionConfirm. Every other state, including Connected when
		/// SendConnectionRequest is off, stops the sign-of-life timers if SignOfLife is on.
		/// </summary>
		protected override void ChangingState(States state) 
		{
			if (rfc1006info.SendConnectionRequest && (state == States.Connected))
			{
				Write(CreateConnectionRequest());
				waitforConnectionConfirm = true;
				if (rfc1006info.SignOfLife)
				{
					signoflifeInterval.Start();
					signoflifeTimeout.Start();
				}
			}
			else
			{
				if (rfc1006info.SignOfLife)
				{
					signoflifeInterval.Stop();
					signoflifeTimeout.Stop();
				}
			}
		}


        /// <summary>
        /// Prepends the 7-byte header: TPKT version 3, a reserved 0, the total length, then length
        /// indicator 2, data code 0xf0 and the end-of-transfer byte. Example: 100 payload bytes
        /// give a 107-byte packet with 107 in the length field.
        /// </summary>
        protected byte[] encode(byte[] data, bool EndOfTransfer)
        {
			int length = data.Length+RFC1006DATAHEADER;

            byte[] message = new byte[length];
            message[0] = 3;
            message[1] = 0;
            message[2] = Converting.NumberToBytes((short)length)[0];
            message[3] = Converting.NumberToBytes((short)length)[1];
            message[4] = 2;
            message[5] = 0xf0;
			if (EndOfTransfer)
				message[6] = 0x80;
			else
				message[6] = 0x00;

            for (int i=0; i<data.Length; i++)
            {
                message[i+RFC1006DATAHEADER]=data[i];
            }

            return message;
        }

		/// <summary>
		/// Builds the confirm in reply to a request. It holds the TPKT header, a length indicator
		/// equal to the packet length minus 5, code 0xd0, the stored id as both references, class
		/// 0, the echoed TPDU size, then the configured LocalTSAP and RemoteTSAP. Example: two
		/// 2-byte TSAPs give 22 bytes with length indicator 17.
		/// </summary>
		private byte [] CreateConnectionConfirmed() {
			byte[] remotetsap = Hex2Bytes(rfc1006info.RemoteTSAP);
			byte[] localtsap = Hex2Bytes(rfc1006info.LocalTSAP);
			int length = localtsap.Length + remotetsap.Length + 18;
			byte [] cc = new byte[length];
				
			cc[0] = 3;
			cc[1] = 0;
			cc[2] = Converting.NumberToBytes((short)length)[0];
			cc[3] = Converting.NumberToBytes((short)length)[1];
			cc[4] = (byte)(localtsap.Length + remotetsap.Length + 13);
	
			cc[5] = 0xd0;	
			cc[6] = Converting.NumberToBytes(Int16.Parse(id))[0];
			cc[7] = Converting.NumberToBytes(Int16.Parse(id))[1];
			cc[8] = Converting.NumberToBytes(Int16.Parse(id))[0];
			cc[9] = Converting.NumberToBytes(Int16.Parse(id))[1];
			cc[10] = 0;
			cc[11] = 0xc0;
			cc[12] = 1;
			cc[13] = rfc1006info.MaxTPDUSize;
			cc[14] = 0xc1;
			cc[15] = (byte)localtsap.Length;
			for (int i = 0; i < localtsap.Length; i++)
			{
				cc[16 + i] = localtsap[i];
			}
			cc[16 + localtsap.Length] = 0xc2;
			cc[16 + localtsap.Length + 1] = (byte)remotetsap.Length;
			for (int i = 0; i < remotetsap.Length; i++)
			{
				cc[16 + localtsap.Length + i +2 ] = remotetsap[i];
			}

			return cc;
		}

	    /// <summary>
	    /// Strings that contain both "0x" and a space go through HexStringToBytes; everything else
	    /// is converted by StringToBytes.
	    /// </summary>
	    private byte[] Hex2Bytes(string hex) 
		{
            if ((hex.Contains("0x")) &&(hex.Contains(" ")))
                return Converting.HexStringToBytes(hex);
            else
                return Converting.StringToBytes(hex);
        }
	    /// <summary>
	    /// Uses the same layout as CreateConnectionConfirmed, but with code 0xe0 and the configured
	    /// ConnectionID as both references, so it does not depend on id.
	    /// </summary>
	    private byte[] CreateConnectionRequest() {
			byte[] remotetsap = Hex2Bytes(rfc1006info.RemoteTSAP);
			byte[] localtsap = Hex2Bytes(rfc1006info.LocalTSAP);
			int length = localtsap.Length + remotetsap.Length + 18;
			byte [] cr = new byte[length];
				
			cr[0] = 3;
			cr[1] = 0;
			cr[2] = Converting.NumberToBytes((short)length)[0];
			cr[3] = Converting.NumberToBytes((short)length)[1];
			cr[4] = (byte)(localtsap.Length + remotetsap.Length + 13);
	
			cr[5] = 0xe0;	
			short id = (short)rfc1006info.ConnectionID;
			cr[6] = Converting.NumberToBytes(id)[0];
			cr[7] = Converting.NumberToBytes(id)[1];
			cr[8] = Converting.NumberToBytes(id)[0];
			cr[9] = Converting.NumberToBytes(id)[1];
			cr[10] = 0;
			cr[11] = 0xc0;
			cr[12] = 1;
			cr[13] = rfc1006info.MaxTPDUSize;
			cr[14] = 0xc1;
			cr[15] = (byte)localtsap.Length;
			for (int i = 0; i < localtsap.Length; i++)
			{
				cr[16 + i] = localtsap[i];
			}
			cr[16 + localtsap.Length] = 0xc2;
			cr[16 + localtsap.Length + 1] = (byte)remotetsap.Length;
			for (int i = 0; i < remotetsap.Length; i++)
			{
				cr[16 + localtsap.Length + i +2 ] = remotetsap[i];
			}
			
			return cr;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Send(string message)
        {
            return Send(Converting.StringToBytes(message));
        }
		/// <summary>
		/// A message that fits one piece goes out as a single flagged TPDU. Longer messages go out
		/// as consecutive pieces, and only the last carries the end-of-transfer flag. A failed
		/// write of an earlier piece disconnects, and exceptions disconnect and report. Any failure
		/// returns false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Send(byte [] byData)
		{
			try
			{

				int [] divisions = CalculateSplittingPieces(byData);

                if (divisions.Length == 1)
                {
                    if (!Write(encode(byData,true))) return false;
                }
                else 
                {
                    for (int i = 0; i < divisions.Length; i++)
                    {
                        byte[] chunckdata = new byte[divisions[i]];
                    
                        // Split data into pieces
                        for (int j = 0; j < divisions[i]; j++)
                        {
                            // Piece i starts at i times the full piece size, because every piece
                            // before the last is full.
                            chunckdata[j] = byData[j + ((rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER) * i)];
                        }
                    
                        // Send data with EOT on the last data 
                        if (i == divisions.Length - 1)
                        {
                            if (!Write(encode(chunckdata,true)))
                            {
                                NotifyDiagnostic("(id = " + this.id + "): RFC1006 - Splitting and Sending data failed");
                                return false;
                            }
                        }
                        else
                        {
                            if (!Write(encode(chunckdata,false)))
                            {
                                Disconnect(true);
                                NotifyDiagnostic("(port = " + this.port + "): RFC1006 - Splitting and Sending data failed"); 
                                return false;
                            }
                            Thread.Sleep(10);
                        }
                    }

                }
                return true;
			}
			catch(Exception e)
			{
				Disconnect(true);
				NotifyDiagnostic("(port = " + this.port + "): " + e.Message);
				return false;
			}
		}
		/// <summary>
		/// Each Notify method raises its event only when it has subscribers and turns a handler's
		/// exception into a diagnostic. A throwing handler therefore never reaches the receive or
		/// timer code that called it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected void NotifyConnectionConfirmed(ConnectionArgs args) 
		{
			try 
			{
                if (ConnectionConfirmed != null) 
				{
					ConnectionConfirmed(args);
				}
			} 
			catch(Exception e) 
			{
				NotifyDiagnostic("(port = "+ port + "): " + e.Message);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected void NotifyConnectionRequest(ConnectionArgs args) 
		{
			try 
			{
				if (ConnectionRequest != null) 
				{
					ConnectionRequest(args);
				}
			}
			catch(Exception e) 
			{
				NotifyDiagnostic("(port = "+ port + "): " + e.Message);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected void NotifySignOfLife(ConnectionArgs args) 
		{
			try 
			{
				if (SignOfLife != null) 
				{
					SignOfLife(args);
				}
			}
			catch(Exception e) 
			{
				NotifyDiagnostic("(port = "+ port + "): " + e.Message);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected void NotifySignOfLifeTimeout(ConnectionArgs args) 
		{
			try 
			{
				if (SignOfLifeTimeout != null) 
				{
					SignOfLifeTimeout(args);
				}
			}
			catch(Exception e) 
			{
				NotifyDiagnostic("(port = " +this.port + "): " + e.Message);
			}
		}
		/// <summary>
		/// Returns the payload size of each piece: every piece is full (MaxTPDUBytes − 7) except
		/// possibly a shorter last one. Example: MaxTPDUBytes 1024 and 2500 bytes give [1017, 1017,
		/// 466]; 2034 bytes give [1017, 1017]. Empty data still yields one entry, so Send writes a
		/// single empty flagged TPDU.
		/// </summary>
		private int [] CalculateSplittingPieces(byte [] data)
		{

			int n = data.Length / (rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER);
			if ((data.Length % (rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER)) != 0 || n == 0)
				n++;

			int [] result = new int[n];
			for(int i = 0; i < n - 1; i++)
			{
				result[i] = rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER;
			}
			if ((data.Length % (rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER)) != 0)
				result[n - 1] =  data.Length % (rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER);
			else
				result[n - 1] =  rfc1006info.MaxTPDUBytes - RFC1006DATAHEADER;

			return result;

		}


        private void signoflifeInterval_Elapsed(object sender, ElapsedEventArgs e) {
            SendSignOfLife();
        }

        /// <summary>
        /// Sends a one-byte zero payload through Send, so it travels as an 8-byte flagged data TPDU
        /// that isSignOfLife recognises on the receiving side.
        /// </summary>
        private void SendSignOfLife() {
            byte [] data = new byte[1];
            data[0] = 0;
            Send(data);
        }

        /// <summary>
        /// Stops both timers before raising SignOfLifeTimeout so that neither fires again during
        /// Reestablish; this runs on a timer callback, so exceptions are reported rather than
        /// rethrown.
        /// </summary>
        private void signoflifeTimeout_Elapsed(object sender, ElapsedEventArgs e) {
                
            try {
                signoflifeTimeout.Stop();
                signoflifeInterval.Stop();
                NotifySignOfLifeTimeout(new ConnectionArgs());
                Reestablish(false);
            } catch (Exception ex) {
				NotifyDiagnostic("(port = "+ port + "): " + ex.Message);
            }
        }
    }
}
