/*
 * Declares callbacks for watching reader protocol traffic: an interface for sent and received
 * protocols in raw-byte and string form, and a delegate that takes a protocol string and an
 * integer event code.
 */
namespace LORNEBEX
	{
	public delegate void	FeIscDelegate(string protocol, int evt);

	public interface FeIscListener
		{
		/// <summary>
		/// Implementers must supply all four methods, since each direction has both a byte[] and a
		/// string overload.
		/// </summary>
		void OnSendProtocol(NortavioIscReader reader, byte[] sendProtocol);
		void OnReceiveProtocol(NortavioIscReader reader, byte[] receiveProtocol);
		void OnSendProtocol(NortavioIscReader reader, string sendProtocol);
		void OnReceiveProtocol(NortavioIscReader reader, string receiveProtocol);
		}

	public struct FeIscListenerConst
		{
		public const int TRANSCEIVE_STRING_EVENT			= 0x0001;
		public const int SEND_STRING_EVENT					= 0x0002;
		public const int RECEIVE_STRING_EVENT				= 0x0003;
		public const int SCANNER_PRT_EVENT					= 0x0004;
		public const int SEND_PRT_EVENT						= 0x0005;
		public const int RECEIVE_PRT_EVENT					= 0x0006;
		}
	}
