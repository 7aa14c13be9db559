using System.Collections.Generic;

namespace LORNEBEX
{
    /// <summary>
    /// Base class of the reader's table entries (NortavioBrmTableItem, NortavioIsoTableItem).
    /// </summary>
    public abstract class NortavioTableItem
    {
        internal NORTAVIO_Logger_MC logger;

        /// <summary>Returns the table identifier, "ISO" or "BRM".</summary>
        public abstract string GetIdentifier();
        /// <summary>Returns the UID as a hex string.</summary>
        public abstract string GetUid();
        /// <summary>Returns true if the data field given by name holds valid data.</summary>
        public abstract bool IsDataValid(string dataID);
        /// <summary>Returns true if the data field given by its NortavioIscCore.DATA_* ID holds valid data.</summary>
        public abstract bool IsDataValid(long dataID);

        /// <summary>Returns the boolean value of a data field given by name.</summary>
        public abstract int GetData(string dataID, out bool data);
        /// <summary>Returns the boolean value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out bool data);
        /// <summary>Returns the byte value of a data field given by name.</summary>
        public abstract int GetData(string dataID, out byte data);
        /// <summary>Returns the byte value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out byte data);
        /// <summary>Returns the byte array of a data field given by name.</summary>
        public abstract int GetData(string dataID, out byte[] data);
        /// <summary>Returns the byte array of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out byte[] data);
        /// <summary>Returns data block blockNr of a block field given by name.</summary>
        public abstract int GetData(string dataID, int blockNr, out byte[] data);
        /// <summary>Returns data block blockNr of a block field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, int blockNr, out byte[] data);
        /// <summary>Returns blockCnt data blocks starting at blockNr of a block field given by name.</summary>
        public abstract int GetData(string dataID, int blockNr, int blockCnt, out byte[] data);
        /// <summary>Returns blockCnt data blocks starting at blockNr of a block field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, int blockNr, int blockCnt, out byte[] data);
        /// <summary>Returns the unsigned integer value of a data field given by name.</summary>
        public abstract int GetData(string dataID, out uint data);
        /// <summary>Returns the unsigned integer value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out uint data);
        /// <summary>Returns the long integer value of a data field given by name.</summary>
        public abstract int GetData(string dataID, out long data);
        /// <summary>Returns the long integer value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out long data);
        /// <summary>Returns the string value of a data field given by name.</summary>
        public abstract int GetData(string dataID, out string data);
        /// <summary>Returns the string value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int GetData(long dataID, out string data);
        /// <summary>Returns data block blockNr of a block field given by name as a hex string.</summary>
        public abstract int GetData(string dataID, int blockNr, out string data);
        /// <summary>Returns data block blockNr of a block field given by its NortavioIscCore.DATA_* ID as a hex string.</summary>
        public abstract int GetData(long dataID, int blockNr, out string data);
        /// <summary>Returns blockCnt data blocks starting at blockNr of a block field given by name as a hex string.</summary>
        public abstract int GetData(string dataID, int blockNr, int blockCnt, out string data);
        /// <summary>Returns blockCnt data blocks starting at blockNr of a block field given by its NortavioIscCore.DATA_* ID as a hex string.</summary>
        public abstract int GetData(long dataID, int blockNr, int blockCnt, out string data);

        /// <summary>Sets the boolean value of a data field given by name.</summary>
        public abstract int SetData(string dataID, bool data);
        /// <summary>Sets the boolean value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, bool data);
        /// <summary>Sets the byte value of a data field given by name.</summary>
        public abstract int SetData(string dataID, byte data);
        /// <summary>Sets the byte value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, byte data);
        /// <summary>Sets the byte array of a data field given by name.</summary>
        public abstract int SetData(string dataID, byte[] data);
        /// <summary>Sets the byte array of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(int dataID, byte[] data);
        /// <summary>Sets data block blockNr of a block field given by name.</summary>
        public abstract int SetData(string dataID, int blockNr, byte[] data);
        /// <summary>Sets data block blockNr of a block field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, int blockNr, byte[] data);
        /// <summary>Sets blockCnt data blocks of blockSize bytes starting at blockNr of a block field given by name.</summary>
        public abstract int SetData(string dataID, int blockNr, int blockCnt, int blockSize, byte[] data);
        /// <summary>Sets blockCnt data blocks of blockSize bytes starting at blockNr of a block field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, int blockNr, int blockCnt, int blockSize, byte[] data);
        /// <summary>Sets the unsigned integer value of a data field given by name.</summary>
        public abstract int SetData(string dataID, uint data);
        /// <summary>Sets the unsigned integer value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, uint data);
        /// <summary>Sets the long integer value of a data field given by name.</summary>
        public abstract int SetData(string dataID, long data);
        /// <summary>Sets the long integer value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, long data);
        /// <summary>Sets the string value of a data field given by name.</summary>
        public abstract int SetData(string dataID, string data);
        /// <summary>Sets the string value of a data field given by its NortavioIscCore.DATA_* ID.</summary>
        public abstract int SetData(long dataID, string data);
        /// <summary>Sets data block blockNr of a block field given by name from a hex string.</summary>
        public abstract int SetData(string dataID, int blockNr, string data);
        /// <summary>Sets data block blockNr of a block field given by its NortavioIscCore.DATA_* ID from a hex string.</summary>
        public abstract int SetData(long dataID, int blockNr, string data);
        /// <summary>Sets blockCnt data blocks of blockSize bytes starting at blockNr of a block field given by name from a hex string.</summary>
        public abstract int SetData(string dataID, int blockNr, int blockCnt, int blockSize, string data);
        /// <summary>Sets blockCnt data blocks of blockSize bytes starting at blockNr of a block field given by its NortavioIscCore.DATA_* ID from a hex string.</summary>
        public abstract int SetData(long dataID, int blockNr, int blockCnt, int blockSize, string data);

        /// <summary>Returns the RSSI values by antenna number.</summary>
        public abstract Dictionary<byte, NortavioIscRssiItem> GetRSSI();
        /// <summary>Compares the received and transmitted copies of blockCnt data blocks starting at blockNr.</summary>
        public abstract int VerifyDataBlocks(int blockNr, int blockCnt);
    }
}
