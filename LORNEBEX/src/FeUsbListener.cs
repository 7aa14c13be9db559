/*
 * Callbacks for a USB reader connecting or disconnecting, each given a device handle and a 64-bit
 * device ID, with matching event-code constants.
 */
using System;

namespace LORNEBEX
{
	public interface FeUsbListener
	{
		void OnConnectReader(int deviceHandle, Int64 deviceID);
		void OnDisConnectReader(int deviceHandle, Int64 deviceID);
	}

	public struct FeUsbListenerConst
	{
		public const int FEUSB_CONNECT_EVENT			= 0x0001;
		public const int FEUSB_DISCONNECT_EVENT			= 0x0002;
	}
}
