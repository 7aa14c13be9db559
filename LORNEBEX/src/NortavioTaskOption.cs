namespace LORNEBEX
{
    /// <summary>
    /// Options for NortavioIscReader.StartAsyncTask and StartAsyncScanTask. Each task reads only
    /// the fields it needs.
    /// </summary>
    public class NortavioTaskOption
    {
        /// <summary>TCP port the notification or scan task listens on.</summary>
        public int IPPort;
        /// <summary>1 if each notification is acknowledged, 0 if not.</summary>
        public int NotifyWithAck;
        /// <summary>Enables keep-alive on the task connection.</summary>
        public bool KeepAlive;
        /// <summary>Keep-alive idle time in milliseconds; must not be 0 with KeepAlive.</summary>
        public int KeepAliveIdleTime;
        /// <summary>Keep-alive interval time in milliseconds; must not be 0 with KeepAlive.</summary>
        public int KeepAliveIntervalTime;
        /// <summary>Inventory timeout of task IDs 1 and 2.</summary>
        public int InventoryTimeout;
        /// <summary>Enables the encrypted data transmission with AuthentKey.</summary>
        public bool CryptoMode;
        /// <summary>Authentication key as a hex string of 32, 48 or 64 characters; used with CryptoMode.</summary>
        public string AuthentKey;
    }
}
