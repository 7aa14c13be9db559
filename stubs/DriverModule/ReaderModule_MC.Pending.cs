// Stand-in for the driver module: members whose work the stand-in does not do yet answer
// ERROR_UNSUPPORTED (-118). Each is moved to the file of its job when that job is made to work.
using System;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		private const int PENDING = DriverError.UNSUPPORTED;


		// Calls that reach the module through the C library (NativeExports.cs).
	}
}
