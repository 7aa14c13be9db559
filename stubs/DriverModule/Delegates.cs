// Stand-in for the callback delegate types that the driver module takes.
using System.Collections.Generic;

namespace LORNEBEX
{
	public delegate void NortavioNewTagDelegate(int error, byte cmd);
	public delegate void NortavioNewNotificationDelegate(int error, byte cmd);
	public delegate void NortavioSAMResponseDelegate(int error, byte[] responseData);
	public delegate byte[] NortavioScanEventDelegate();
	public delegate void NortavioTclApduResponseDelegate(int error, byte[] responseData);
	public delegate void NortavioQueueResponseDelegate(int error, byte[] responseData);
}

namespace LORNEBEX.myAXXESS
{
	public delegate int NortavioNewMaxAccessEventDelegate(int error, List<NortavioIscMyAxxessEvent_MC> mcEventList, string ip, uint portNr);
	public delegate void NortavioNewMaxKeepAliveEventDelegate(int error, uint uiErrorFlags, uint TableSize, uint uiTableLength, string ip, uint portNr);
}
