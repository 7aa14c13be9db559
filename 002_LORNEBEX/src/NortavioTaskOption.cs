namespace LORNEBEX
{
    /// <summary>
    /// Options for NortavioIscReader.StartAsyncTask and StartAsyncScanTask. Each task reads only
    /// the fields it needs.
    /// </summary>
    public class NortavioTaskOption
    {
        public int IPPort;
        public int NotifyWithAck;
        public bool KeepAlive;
        public int KeepAliveIdleTime;
        public int KeepAliveIntervalTime;
        public int InventoryTimeout;
        public bool CryptoMode;
        public string AuthentKey;
    }
}
