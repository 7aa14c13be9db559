/*
 * Callback contract for myAXXESS events: receives converted access-event lists and keep-alive
 * data, and access handlers return an int passed back.
 */
using System;
using System.Collections.Generic;

namespace LORNEBEX
{ 
    namespace myAXXESS
    {
        public interface TaskListener
        {
            int OnNewMaxAccessEvent(Int32 iError, List<NortavioIscMyAxxessEvent> eventList, string ip, uint portNr);
            int OnNewMaxKeepAliveEvent(Int32 iError, UInt32 uiErrorFlags, UInt32 TableSize,
                    UInt32 uiTableLength, string ip, uint portNr);
        }
    }
}
