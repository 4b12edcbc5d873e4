/*
 * Frames messages over TCP as STX, payload, ETX, CR, reads them one byte at a time, and keeps the
 * link alive with a heartbeat frame whose body is "40|1|". When server is false and keepalive is
 * on, the timer is restarted on every encoded send and sends a heartbeat when it elapses. When
 * server is true, the timer is restarted by each received heartbeat, which is answered; if the
 * timer elapses first, the connection is dropped. Heartbeat frames never reach
 * NotifySocketDataRecived.
 */
using System;
using System.Threading;
using System.Timers;

using Galrimex.Utils;
namespace Galrimex.Communication.Protocol 
{
    public class Vitronic : TCP
    {
        /// <summary>
        /// A single timer whose role the constructor picks: the form taking an IP sends heartbeats
        /// from it, and the other form disconnects on it. Its interval is the timeout argument in
        /// milliseconds.
        /// </summary>
        System.Timers.Timer heartbeattimer;

        private string strres = string.Empty;
        private byte[] data = new byte[MAXBUFFERSIZE];
        private int count = 0;
        private byte ETX = 0x03;
        private byte STX = 0x02;
        private byte CR = 0x0D;

        public Vitronic(string id, int port, bool bufferEnabled, bool keepalaive, int timeout)
            : base(port, bufferEnabled)
        {
            this.keepalive = keepalaive;
            this.heartbeattimer = new System.Timers.Timer(timeout);
            this.heartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.HeartbeatTimerServer);
        }

        public Vitronic(string id, int port, string ip, bool bufferEnabled, bool keepalaive, int timeout)
            : base(port, ip, bufferEnabled)
        {
            this.keepalive = keepalaive;
            this.heartbeattimer = new System.Timers.Timer(timeout);
            this.heartbeattimer.Elapsed += new System.Timers.ElapsedEventHandler(this.HeartbeatTimerClient);
            this.heartbeattimer.AutoReset = true;
        }

        void HeartbeatTimerServer(object sender, System.Timers.ElapsedEventArgs e)
        {
            NotifyDiagnostic("Vitronic (" + port.ToString() + ") Heartbeat timer elapsed");
            Disconnect(true);
        }
        /// <summary>
        /// Writes the frame directly rather than through encode, so sending it does not restart the
        /// timer; Received matches on the 5 body bytes "40|1|".
        /// </summary>
        void SendHeartBeat()
        {
            byte[] heartbeat = new byte[8];
            heartbeat[0] = STX;
            heartbeat[1] = 0x34;
            heartbeat[2] = 0x30;
            heartbeat[3] = 0x7C;	//|
            heartbeat[4] = 0x31;
            heartbeat[5] = 0x7C;	//|   
            heartbeat[6] = ETX;
            heartbeat[7] = CR;
            
            Write(heartbeat);
        }
        void HeartbeatTimerClient(object sender, System.Timers.ElapsedEventArgs e)
        {
            SendHeartBeat();
        }
        public override void ConnectionLost()
        {
            base.ConnectionLost();
            heartbeattimer.Stop();
        }
        /// <summary>
        /// The timer is stopped and restarted only when keepalive is on, so each connection begins
        /// with a full period.
        /// </summary>
        public override void ConnectionEstablished()
        {
            EmptyQueue();
            heartbeattimer.Stop();
            if (keepalive)
                heartbeattimer.Start();
            Read(1);
        }

        /// <summary>
        /// With server false and keepalive on, any outgoing message restarts the timer, so a
        /// heartbeat goes out only after a full idle period. Example: a 3-byte payload becomes a
        /// 6-byte frame.
        /// </summary>
        public byte[] encode(byte[] data)
        {
            if (!server && keepalive)
            {
                heartbeattimer.Stop();
                heartbeattimer.Start();
            }
            byte[] encodeddata = new byte[data.Length + 3];
            encodeddata[0] = STX;
            encodeddata[encodeddata.Length-2] = ETX;
            encodeddata[encodeddata.Length-1] = CR;
            for (int i = 0; i < data.Length; i++)
            {
                encodeddata[i + 1] = data[i];
            }

            return encodeddata;
        }

        /// <summary>
        /// A frame whose body is 5 bytes starting with "40" counts as a heartbeat: the server
        /// restarts its timer and replies, and the client only reads on. CR bytes are skipped
        /// wherever they appear, and a buffer overrun or any other exception disconnects.
        /// </summary>
        protected override void Received(byte[] data, int length)
        {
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
                        byte[] d = Converting.CopyBytes(0, this.data, count);
                        if (d.Length == 5 && d[0]==0x34 && d[1]==0x30)
                        {						
							if (server)
							{
							    heartbeattimer.Stop();
							    if (keepalive)
                                    heartbeattimer.Start();
                                SendHeartBeat();							
							}
							Read(1);
                            return;
                        }
                        this.NotifySocketDataRecived(d);
                    }
                    else if (data[0] == CR)
                    {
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

        public override bool Send(byte[] byData)
        {
            try
            {
                return Write(encode(byData));
            }
            catch (Exception e)
            {
                Disconnect(true);
                NotifyDiagnostic(e.Message);
                return false;
            }
        }
    }
}
