namespace Galrimex.Communication.Protocol
{
    /// <summary>
    /// Settings of an RFC1006 connection. TSAPs are plain text or hex bytes such as "0x01 0x02".
    /// MaxTPDUSize is the TPDU size code of the connection request and MaxTPDUBytes its size,
    /// 2 to the power of the code, by which sent data is split.
    /// </summary>
    public class SocketInfoRFC1006
    {
        public string LocalTSAP { get; set; } = "";
        public string RemoteTSAP { get; set; } = "";
        public int ConnectionID { get; set; }
        public bool SendConnectionRequest { get; set; }
        public bool SignOfLife { get; set; }
        public int SignOfLifeInterval { get; set; } = 10000;
        public int SignOfLifeTimeout { get; set; } = 30000;
        public byte MaxTPDUSize { get; set; } = 0x0a;
        public int MaxTPDUBytes { get; set; } = 1024;
    }
}
