#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// Info group interface.
	/// </summary>
	public sealed class IInfoGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IInfoGroup class.
		/// </summary>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal IInfoGroup(NortavioIscReader reader)
		{
			m_Reader = reader;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reads the reader parameters.
		/// </summary>
		public ReaderInfo ReadReaderInfo()
		{
			// Only these three library exception types are turned into FeException, with the
			// original passed on; any other exception from the library reaches the caller
			// unchanged.
			try
			{
				return new ReaderInfo(m_Reader.ReadReaderInfo());
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Reads the reader diagnostic parameters.
		/// </summary>
		public ReaderDiagnostic ReadReaderDiagnostic()
		{
			// Same error mapping as ReadReaderInfo: library, port driver and reader driver
			// exceptions all become FeException, and nothing else is caught.
			try
			{
				return new ReaderDiagnostic(m_Reader.ReadReaderDiagnostic());
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}
		/// <summary>
		/// Gets the reader parameters.
		/// </summary>
		public ReaderInfo GetReaderInfo()
		{
			// No try/catch here, so a library exception reaches the caller in its own type rather
			// than as FeException.
			return new ReaderInfo(m_Reader.GetReaderInfo());
		}
		/// <summary>
		/// Gets the diagnostic parameters.
		/// </summary>
		public ReaderDiagnostic GetReaderDiagnostic()
		{
			// This calls ReadReaderDiagnostic on the reader, the same call that
			// ReadReaderDiagnostic above makes, but without its exception mapping, so library
			// exceptions come through unwrapped.
			return new ReaderDiagnostic(m_Reader.ReadReaderDiagnostic());
		}
		/// <summary>
		/// Gets the reader name of the attached NORTAVIO.IscReader interface.
		/// </summary>
		public string GetReaderName()
		{
			return m_Reader.GetReaderName();
		}
		/// <summary>
		/// Gets the reader type of the attached NORTAVIO.IscReader interface.
		/// </summary>
		public uint GetReaderType()
		{
			return m_Reader.GetReaderType();
		}

		#endregion

		#region Public Types

		/// <summary>
		/// This class represents an external reader parameters info.
		/// </summary>
		public sealed class ReaderInfo
		{
			#region Constructors and Destructors

			/// <summary>
			/// Creates a new instance of the ReaderInfo class.
			/// </summary>
			/// <param name="info">The reader info structure.</param>
			internal ReaderInfo(NortavioIscReaderInfo info)
			{
				// The structure is kept so the buffer sizes, device id, page count and report can
				// be read from it on request; the sub-objects below copy their fields once, at
				// construction.
				m_Info = info;

				// Each sub-object checks its own "mode read" flag, so any mix of them can be
				// valid. A consumer must test isValid before using the fields, because the arrays
				// stay null when the mode was not read.
				rfcFw = new RfcFw(info);
				accFw = new AccFw(info);
				usbFw = new UsbFw(info);
				fpgaFw = new FpgaFw(info);
				cprDecoderInfo = new CprDecoderInfo(info);
				cprFwFunction = new CprFwFunction(info);
				bootFw = new BootFw(info);
				keybFw = new KeyboardFw(info);
				cprioFw = new CprioInfo(info);
				cprTrDriver = new CprTrDriver(info);
				hwInformation = new HwInfo(info);
				samInfo = new SAMInfo(info);
				cpuInfo = new CpuInfo(info);
				fwComponents = new FwComponents(info);
				cfgInfo = new CfgInfo(info);
				lanInfo = new LanInfo(info);
				wlanInfo = new WlanInfo(info);
				ioCap = new IOCap(info);
				periphDev = new PeriphDev(info);
				devInfo = new DeviceInfo(info);
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Gets the reader type.
			/// </summary>
			public uint GetReaderType()
			{
				// This reads the byte copied by RfcFw, which is only filled when mode 0x00 was
				// read; otherwise it stays 0 and every IsXxxReader check below is made against
				// type 0.
				return rfcFw.readerType;
			}
			/// <summary>
			/// Gets the receive buffer size from the Mode 0x00 command (only if a RF reader).
			/// </summary>
			public uint GetRxBufferSize()
			{
				return m_Info.GetRfcRxBufferSize();
			}
			/// <summary>
			/// Gets the transmit buffer size from the Mode 0x00 command (only if a RF reader).
			/// </summary>
			public uint GetTxBufferSize()
			{
				return m_Info.GetRfcTxBufferSize();
			}
			/// <summary>
			/// Gets the scanner device id. not for V5.
			/// </summary>
			public uint GetDeviceID()
			{
				return m_Info.GetDeviceID();
			}
			/// <summary>
			/// Gets the no of configuration pages.
			/// </summary>
			public uint GetNoOfCfgPages()
			{
				return m_Info.GetNoOfCfgPages();
			}
			/// <summary>
			/// Gets a report.
			/// </summary>
			public string GetReport()
			{
				return m_Info.GetReport();
			}
			/// <summary>
			/// Returns true if the reader is a ISO14443 reader.
			/// </summary>
			public bool IsISO14443Reader()
			{
				return Const.ReaderType.IsISO14443Reader(GetReaderType());
			}
			/// <summary>
			/// Returns true if the reader is a ISO15693 reader.
			/// </summary>
			public bool IsISO15693Reader()
			{
				return Const.ReaderType.IsISO15693Reader(GetReaderType());
			}
			/// <summary>
			/// Returns true if the reader is a ISO180003m3 reader.
			/// </summary>
			/// <param name="uiReaderType">Reader type (not evaluated; the type of this info is used).</param>
			public bool IsISO180003m3Reader(uint uiReaderType)
			{
				// The parameter is ignored; the check always uses this info's own reader type. The
				// same holds for the Is...Reader methods below.
				return Const.ReaderType.IsISO180003m3Reader(GetReaderType());
			}
			/// <summary>
			/// Returns true if the reader is a EPCC-1G2 reader.
			/// </summary>
			/// <param name="uiReaderType">Reader type (not evaluated; the type of this info is used).</param>
			public bool IsEPCC1G2Reader(uint uiReaderType)
			{
				return Const.ReaderType.IsEPCC1G2Reader(GetReaderType());
			}
			/// <summary>
			/// Returns true if the reader is a high frequency reader.
			/// </summary>
			/// <param name="uiReaderType">Reader type (not evaluated; the type of this info is used).</param>
			public bool IsHfReader(uint uiReaderType)
			{
				return Const.ReaderType.IsHfReader(GetReaderType());
			}
			/// <summary>
			/// Returns true if the reader is an ultra high frequency reader.
			/// </summary>
			/// <param name="uiReaderType">Reader type (not evaluated; the type of this info is used).</param>
			public bool IsUhfReader(uint uiReaderType)
			{
				return Const.ReaderType.IsUhfReader(GetReaderType());
			}

			#endregion

			#region Public Types

			/// <summary>
			/// A Firmware class.
			/// </summary>
			public sealed class RfcFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the RfcFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal RfcFw(NortavioIscReaderInfo info)
				{
					// When the flag is false no field is set, so the arrays stay null and the
					// bytes stay 0.
					isValid = info.IsMode0x00Read;
					if (isValid)
					{
						// Each array is copied into a new array of the same length, so later
						// changes to the library structure do not show up in this object. The
						// other info classes copy their arrays the same way.
						swVer = new byte[info.RfcSwVer.Length];
						Array.Copy(info.RfcSwVer, 0, swVer, 0, info.RfcSwVer.Length);
						devVer = info.RfcDevVer;
						hwType = info.RfcHwType;

						readerType = info.ReaderType;
						trType = new byte[info.RfcTrType.Length];
						Array.Copy(info.RfcTrType, 0, trType, 0, info.RfcTrType.Length);

						uhfTrType = new byte[info.RfcUhfTrType.Length];
						Array.Copy(info.RfcUhfTrType, 0, uhfTrType, 0, info.RfcUhfTrType.Length);

						rxBufferSize = new byte[info.RfcRxBufferSize.Length];
						Array.Copy(info.RfcRxBufferSize, 0, rxBufferSize, 0, info.RfcRxBufferSize.Length);

						txBufferSize = new byte[info.RfcTxBufferSize.Length];
						Array.Copy(info.RfcTxBufferSize, 0, txBufferSize, 0, info.RfcTxBufferSize.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;
				public byte devVer;
				public byte hwType;

				public byte readerType;
				public byte[] trType;
				public byte[] uhfTrType;
				public byte[] rxBufferSize;
				public byte[] txBufferSize;

				#endregion
			}
			/// <summary>
			/// A Firmware class.
			/// </summary>
			public sealed class AccFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the AccFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal AccFw(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x01Read;
					if (isValid)
					{
						swVer = new byte[info.AccSwVer.Length];
						Array.Copy(info.AccSwVer, 0, swVer, 0, info.AccSwVer.Length);
						devVer = info.AccDevVer;
						hwType = info.AccHwType;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;
				public byte devVer;
				public byte hwType;

				#endregion
			}
			/// <summary>
			/// A Firmware class.
			/// </summary>
			public sealed class UsbFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the UsbFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal UsbFw(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x02Read;
					if (isValid)
					{
						swVer = new byte[info.UsbcSwVer.Length];
						Array.Copy(info.UsbcSwVer, 0, swVer, 0, info.UsbcSwVer.Length);
						devVer = info.UsbcDevVer;
						hwType = info.UsbcHwType;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;
				public byte devVer;
				public byte hwType;

				#endregion
			}
			/// <summary>
			/// A Firmware class.
			/// </summary>
			public sealed class FpgaFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the FpgaFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal FpgaFw(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x03Read;
					if (isValid)
					{
						swVer = new byte[info.FpgaSwVer.Length];
						Array.Copy(info.FpgaSwVer, 0, swVer, 0, info.FpgaSwVer.Length);
						devVer = info.FpgaDevVer;
						hwType = info.FpgaHwType;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;
				public byte devVer;
				public byte hwType;

				#endregion
			}
			/// <summary>
			/// A decoder info class.
			/// </summary>
			public sealed class CprDecoderInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CprDecoderInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CprDecoderInfo(NortavioIscReaderInfo info)
				{
					// This checks the same mode 0x03 flag as FpgaFw, so the decoder data and the
					// FPGA data are always valid together or not at all.
					isValid = info.IsMode0x03Read;
					if (isValid)
					{
						decoderType = new byte[info.DecoderType.Length];
						Array.Copy(info.DecoderType, 0, decoderType, 0, info.DecoderType.Length);
						selfTest = info.SelfTest;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] decoderType;
				public byte selfTest;

				#endregion
			}
			/// <summary>
			/// A decoder function info class.
			/// </summary>
			public sealed class CprFwFunction
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CprFwFunction class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CprFwFunction(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x04Read;
					if (isValid)
					{
						fwIdentifier = new byte[info.FwIdentifier.Length];
						Array.Copy(info.FwIdentifier, 0, fwIdentifier, 0, info.FwIdentifier.Length);
						fctTemplate = info.CprFctTemplate;
						fctList0 = info.CprFctList0;
						fctList1 = info.CprFctList1;
						fctList2 = info.CprFctList2;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte fctTemplate;
				public byte fctList0;
				public byte fctList1;
				public byte fctList2;
				public byte[] fwIdentifier;

				#endregion
			}
			/// <summary>
			/// A Bootloader FW class.
			/// </summary>
			public sealed class BootFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the BootFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal BootFw(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x05Read;
					if (isValid)
					{
						swVer = new byte[info.BootSwVer.Length];
						Array.Copy(info.BootSwVer, 0, swVer, 0, info.BootSwVer.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;

				#endregion
			}
			/// <summary>
			/// A Keyboard info class.
			/// </summary>
			public sealed class KeyboardFw
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the KeyboardFw class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal KeyboardFw(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x06Read;
					if (isValid)
					{
						status = new byte[info.KeybStatus.Length];
						Array.Copy(info.KeybStatus, 0, status, 0, info.KeybStatus.Length);
						swVer = new byte[info.KeybSwVer.Length];
						Array.Copy(info.KeybSwVer, 0, swVer, 0, info.KeybSwVer.Length);
						hwVer = new byte[info.KeybHwVer.Length];
						Array.Copy(info.KeybHwVer, 0, hwVer, 0, info.KeybHwVer.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] status;
				public byte[] swVer;
				public byte[] hwVer;

				#endregion
			}
			/// <summary>
			/// A Cpr-IO info class.
			/// </summary>
			public sealed class CprioInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CprioInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CprioInfo(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x07Read;
					if (isValid)
					{
						swVer = new byte[info.CprioSwVer.Length];
						Array.Copy(info.CprioSwVer, 0, swVer, 0, info.CprioSwVer.Length);
						hwVer = info.CprioHwVer;
						noOfInputs = info.CprioNoOfInputs;
						noOfOutputs = info.CprioNoOfOutputs;
						noOfRelays = info.CprioNoOfRelays;
						noOfSignalers = info.CprioNoOfSignalers;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] swVer;
				public byte hwVer;
				public byte noOfInputs;
				public byte noOfOutputs;
				public byte noOfRelays;
				public byte noOfSignalers;

				#endregion
			}
			/// <summary>
			/// A tag driver class (only if a UHF-reader).
			/// </summary>
			public sealed class CprTrDriver
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CprTrDriver class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CprTrDriver(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x08Read;
					if (isValid)
					{
						SupportedTagDriver = new byte[info.RfcSupportedTagDriver.Length];
						Array.Copy(info.RfcSupportedTagDriver, 0, SupportedTagDriver, 0, info.RfcSupportedTagDriver.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] SupportedTagDriver;

				#endregion
			}
			/// <summary>
			/// A hardware info class.
			/// </summary>
			public sealed class HwInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the HwInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal HwInfo(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x10Read;
					// The frequency has its own flag, separate from mode 0x10, so frequency can be
					// valid while the hardware arrays are null, and the reverse.
					isFrequencyValid = info.IsRfcFrequency;
					if (isValid)
					{
						hwInformation = new byte[info.RfcHwInfo.Length];
						Array.Copy(info.RfcHwInfo, 0, hwInformation, 0, info.RfcHwInfo.Length);
						dhw = new byte[info.RfcDHw.Length];
						Array.Copy(info.RfcDHw, 0, dhw, 0, info.RfcDHw.Length);
						ahw = new byte[info.RfcAHw.Length];
						Array.Copy(info.RfcAHw, 0, ahw, 0, info.RfcAHw.Length);
						portTypes = info.RfcPortTypes;
						rfcInfo = info.RfcInfo;
					}
					if (isFrequencyValid)
					{
						frequency = info.RfcFrequency;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public bool isFrequencyValid;
				public byte[] hwInformation;
				public byte[] dhw;
				public byte[] ahw;
				public byte frequency;
				public byte portTypes;
				public byte rfcInfo;

				#endregion
			}
			/// <summary>
			/// A security module info class (only if a RF reader >= 2.4).
			/// </summary>
			public sealed class SAMInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the SAMInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal SAMInfo(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x11Read;
					if (isValid)
					{
						slotInfo = new byte[info.SlotInfo.Length];
						Array.Copy(info.SlotInfo, 0, slotInfo, 0, info.SlotInfo.Length);
						noOfSlots = info.NoOfSlots;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte noOfSlots;
				public byte[] slotInfo;

				#endregion
			}
			/// <summary>
			/// A CPU info class.
			/// </summary>
			public sealed class CpuInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CpuInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CpuInfo(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x12Read;
					if (isValid)
					{
						type = new byte[info.RfcCpuType.Length];
						Array.Copy(info.RfcCpuType, 0, type, 0, info.RfcCpuType.Length);
						flashSize = new byte[info.RfcCpuFlashSize.Length];
						Array.Copy(info.RfcCpuFlashSize, 0, flashSize, 0, info.RfcCpuFlashSize.Length);
						Manufacturer = info.RfcCpuManufacturer;
						revision = info.RfcCpuRevision;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte Manufacturer;
				public byte[] type;
				public byte revision;
				public byte[] flashSize;

				#endregion
			}
			/// <summary>
			/// An Firmware Components class.
			/// </summary>
			public sealed class FwComponents
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the FwComponents class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal FwComponents(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x15Read;
					if (isValid)
					{
						// The targets are fixed at 2 bytes but the copy uses the source length, so
						// a source longer than 2 bytes makes Array.Copy throw ArgumentException.
						rfStackSwVer = new byte[2];
						Array.Copy(info.RfStackSwVer, 0, rfStackSwVer, 0, info.RfStackSwVer.Length);
						iso7816StackSwVer = new byte[2];
						Array.Copy(info.ISO7816StackSwVer, 0, iso7816StackSwVer, 0, info.ISO7816StackSwVer.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] rfStackSwVer;
				public byte[] iso7816StackSwVer;

				#endregion
			}
			/// <summary>
			/// A configuration class.
			/// </summary>
			public sealed class CfgInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CfgInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal CfgInfo(NortavioIscReaderInfo info)
				{
					// Both mode 0x40 and mode 0x41 must have been read. If only one was read, none
					// of the three arrays are filled.
					isValid = info.IsMode0x40Read && info.IsMode0x41Read;
					if (isValid)
					{
						noOfCfgPages = new byte[info.NoOfCfgPages.Length];
						Array.Copy(info.NoOfCfgPages, 0, noOfCfgPages, 0, info.NoOfCfgPages.Length);
						readPermissions = new byte[info.CfgReadPermissions.Length];
						Array.Copy(info.CfgReadPermissions, 0, readPermissions, 0, info.CfgReadPermissions.Length);
						writePermissions = new byte[info.CfgWritePermissions.Length];
						Array.Copy(info.CfgWritePermissions, 0, writePermissions, 0, info.CfgWritePermissions.Length);
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] noOfCfgPages;
				public byte[] readPermissions;
				public byte[] writePermissions;

				#endregion
			}
			/// <summary>
			/// A LAN info class (only if a reader with LAN).
			/// </summary>
			public sealed class LanInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the LanInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal LanInfo(NortavioIscReaderInfo info)
				{
					// LanInfo has no flag of its own; each of the four parts carries its own
					// isValid from modes 0x50 to 0x53.
					mac = new Mac(info);
					ip = new IpAddress(info);
					nm = new Netmask(info);
					gw = new Gateway(info);
				}

				#endregion

				#region Public Types

				public sealed class Mac
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mac class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Mac(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x50Read;
						if (isValid)
						{
							mac = new byte[info.LanMac.Length];
							Array.Copy(info.LanMac, 0, mac, 0, info.LanMac.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] mac;

					#endregion
				}
				public sealed class IpAddress
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the IpAddress class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal IpAddress(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x51Read;
						if (isValid)
						{
							V4 = new byte[info.LanIpV4.Length];
							Array.Copy(info.LanIpV4, 0, V4, 0, info.LanIpV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}
				public sealed class Netmask
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Netmask class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Netmask(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x52Read;
						if (isValid)
						{
							V4 = new byte[info.LanNetmaskV4.Length];
							Array.Copy(info.LanNetmaskV4, 0, V4, 0, info.LanNetmaskV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}
				public sealed class Gateway
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Gateway class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Gateway(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x53Read;
						if (isValid)
						{
							V4 = new byte[info.LanGatewayV4.Length];
							Array.Copy(info.LanGatewayV4, 0, V4, 0, info.LanGatewayV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}

				#endregion

				#region Instance Variables

				public Mac mac;
				public IpAddress ip;
				public Netmask nm;
				public Gateway gw;

				#endregion
			}
			/// <summary>
			/// A WLAN info class (only if a reader with WLAN).
			/// </summary>
			public sealed class WlanInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the WlanInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal WlanInfo(NortavioIscReaderInfo info)
				{
					// Same layout as LanInfo, with modes 0x54 to 0x57.
					mac = new Mac(info);
					ip = new IpAddress(info);
					nm = new Netmask(info);
					gw = new Gateway(info);
				}

				#endregion

				#region Public Types

				public sealed class Mac
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mac class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Mac(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x54Read;
						if (isValid)
						{
							mac = new byte[info.WlanMac.Length];
							Array.Copy(info.WlanMac, 0, mac, 0, info.WlanMac.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] mac;

					#endregion
				}
				public sealed class IpAddress
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the IpAddress class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal IpAddress(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x55Read;
						if (isValid)
						{
							V4 = new byte[info.WlanIpV4.Length];
							Array.Copy(info.WlanIpV4, 0, V4, 0, info.WlanIpV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}
				public sealed class Netmask
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Netmask class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Netmask(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x56Read;
						if (isValid)
						{
							V4 = new byte[info.WlanNetmaskV4.Length];
							Array.Copy(info.WlanNetmaskV4, 0, V4, 0, info.WlanNetmaskV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}
				public sealed class Gateway
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Gateway class.
					/// </summary>
					/// <param name="info">The reader info structure.</param>
					internal Gateway(NortavioIscReaderInfo info)
					{
						isValid = info.IsMode0x57Read;
						if (isValid)
						{
							V4 = new byte[info.WlanGatewayV4.Length];
							Array.Copy(info.WlanGatewayV4, 0, V4, 0, info.WlanGatewayV4.Length);
						}
					}

					#endregion

					#region Instance Variables

					public bool isValid;
					public byte[] V4;

					#endregion
				}

				#endregion

				#region Instance Variables

				public Mac mac;
				public IpAddress ip;
				public Netmask nm;
				public Gateway gw;

				#endregion
			}
			/// <summary>
			/// A IO Capabilities state class (only if a RF reader >= 2.4).
			/// </summary>
			public sealed class IOCap
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the IOCap class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal IOCap(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x60Read;
					if (isValid)
					{
						noOfInputs = info.NoOfInputs;
						noOfOutputs = info.NoOfOutputs;
						noOfRelays = info.NoOfRelays;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte noOfInputs;
				public byte noOfOutputs;
				public byte noOfRelays;

				#endregion
			}
			/// <summary>
			/// A Peripheral Devices state class (only if a RF reader >= 2.4).
			/// </summary>
			public sealed class PeriphDev
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the PeriphDev class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal PeriphDev(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x61Read;
					if (isValid)
					{
						// The peripheral device count comes from the library's NoOfPeopleCounter
						// property.
						noOfPeripheralDevices = info.NoOfPeopleCounter;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte noOfPeripheralDevices;

				#endregion
			}
			/// <summary>
			/// An extended device info class.
			/// </summary>
			public sealed class DeviceInfo
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the DeviceInfo class.
				/// </summary>
				/// <param name="info">The reader info structure.</param>
				internal DeviceInfo(NortavioIscReaderInfo info)
				{
					isValid = info.IsMode0x80Read;
					if (isValid)
					{
						rfcDevID = new byte[info.RfcDevID.Length];
						Array.Copy(info.RfcDevID, 0, rfcDevID, 0, info.RfcDevID.Length);
						rfcLicenseCustom = new byte[info.RfcLicenseCustom.Length];
						Array.Copy(info.RfcLicenseCustom, 0, rfcLicenseCustom, 0, info.RfcLicenseCustom.Length);
						rfcLicenseFw = new byte[info.RfcLicenseFw.Length];
						Array.Copy(info.RfcLicenseFw, 0, rfcLicenseFw, 0, info.RfcLicenseFw.Length);
						rfcLicenseTrType = new byte[info.RfcLicenseTrType.Length];
						Array.Copy(info.RfcLicenseTrType, 0, rfcLicenseTrType, 0, info.RfcLicenseTrType.Length);
						rfcLicenseFct = new byte[info.RfcLicenseFct.Length];
						Array.Copy(info.RfcLicenseFct, 0, rfcLicenseFct, 0, info.RfcLicenseFct.Length);
						rfcLicenseUhfTrType = new byte[info.RfcLicenseUhfTrType.Length];
						Array.Copy(info.RfcLicenseUhfTrType, 0, rfcLicenseUhfTrType, 0, info.RfcLicenseUhfTrType.Length);
						rfcLicenseUhfFct = new byte[info.RfcLicenseUhfFct.Length];
						Array.Copy(info.RfcLicenseUhfFct, 0, rfcLicenseUhfFct, 0, info.RfcLicenseUhfFct.Length);
					}
					scannerID = info.IsMode0x81Read ? info.ScannerID : null;
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte[] rfcDevID;
				public byte[] rfcLicenseCustom;
				public byte[] rfcLicenseFw;
				public byte[] rfcLicenseTrType;
				public byte[] rfcLicenseFct;
				public byte[] rfcLicenseUhfTrType;
				public byte[] rfcLicenseUhfFct;
				public String scannerID;

				#endregion
			}

			#endregion

			#region Instance Variables

			private NortavioIscReaderInfo m_Info;
			public RfcFw rfcFw;
			public AccFw accFw;
			public UsbFw usbFw;
			public FpgaFw fpgaFw;
			public CprDecoderInfo cprDecoderInfo;
			public CprFwFunction cprFwFunction;
			public BootFw bootFw;
			public KeyboardFw keybFw;
			public CprioInfo cprioFw;
			public CprTrDriver cprTrDriver;
			public HwInfo hwInformation;
			public SAMInfo samInfo;
			public CpuInfo cpuInfo;
			public FwComponents fwComponents;
			public CfgInfo cfgInfo;
			public LanInfo lanInfo;
			public WlanInfo wlanInfo;
			public IOCap ioCap;
			public PeriphDev periphDev;
			public DeviceInfo devInfo;

			#endregion
		}
		/// <summary>
		/// A ReaderDiagnostic class.
		/// </summary>
		public sealed class ReaderDiagnostic
		{
			#region Constructors and Destructors

			/// <summary>
			/// Creates a new instance of the ReaderDiagnostic class.
			/// </summary>
			/// <param name="diag">The reader diagnostic structure.</param>
			public ReaderDiagnostic(NortavioIscReaderDiagnostic diag)
			{
				// Kept only so GetReport can produce the report; the status objects below take
				// their values at construction.
				m_Diag = diag;
				readerStatus = new ReaderStatus(diag);
				extMuxStatus = new ExtMuxStatus(diag);
				cfgAndDecoderStatus = new CfgAndDecoderStatus(diag);
				extMuxOutStatus = new ExtMuxOutStatus(diag);
				fwStatus = new FwStatus(diag);
				cfgChange = new CfgChange(diag);
				batteryStatus = new BatteryStatus(diag);
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Gets a diagnostic report.
			/// </summary>
			public string GetReport()
			{
				return m_Diag.GetReport();
			}

			#endregion

			#region Public Types

			/// <summary>
			/// A ReaderStatus class.
			/// </summary>
			public sealed class ReaderStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the ReaderStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public ReaderStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x01Read;
					if (isValid)
					{
						flagsA = diag.FlagsA;
						flagsB = diag.FlagsB;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte flagsA;
				public byte flagsB;

				#endregion
			}
			/// <summary>
			/// A ExtMuxStatus class.
			/// </summary>
			public sealed class ExtMuxStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the ExtMuxStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public ExtMuxStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x03Read;
					if (isValid)
					{
						muxStatusCh1 = diag.MuxStatusCh1;
						muxStatusCh2 = diag.MuxStatusCh2;
						muxStatusCh3 = diag.MuxStatusCh3;
						muxStatusCh4 = diag.MuxStatusCh4;
						muxStatusCh5 = diag.MuxStatusCh5;
						muxStatusCh6 = diag.MuxStatusCh6;
						muxStatusCh7 = diag.MuxStatusCh7;
						muxStatusCh8 = diag.MuxStatusCh8;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte muxStatusCh1;
				public byte muxStatusCh2;
				public byte muxStatusCh3;
				public byte muxStatusCh4;
				public byte muxStatusCh5;
				public byte muxStatusCh6;
				public byte muxStatusCh7;
				public byte muxStatusCh8;

				#endregion
			}
			/// <summary>
			/// A CfgAndDecoderStatus class.
			/// </summary>
			public sealed class CfgAndDecoderStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CfgAndDecoderStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public CfgAndDecoderStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x04Read;
					if (isValid)
					{
						intErrorA = diag.intErrorA;
						intErrorB = diag.intErrorB;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte intErrorA;
				public byte intErrorB;

				#endregion
			}
			/// <summary>
			/// A ExtMuxOutStatus class.
			/// </summary>
			public sealed class ExtMuxOutStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the ExtMuxOutStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public ExtMuxOutStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x05Read;
					if (isValid)
					{
						// The Mux objects are created only when mode 0x05 was read; otherwise mux1
						// to mux4 stay null, not just empty.
						mux1 = new Mux1(diag);
						mux2 = new Mux2(diag);
						mux3 = new Mux3(diag);
						mux4 = new Mux4(diag);
					}
				}

				#endregion

				#region Public Types

				public sealed class Mux1
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mux1 class.
					/// </summary>
					/// <param name="diag">The reader diagnostic structure.</param>
					public Mux1(NortavioIscReaderDiagnostic diag)
					{
						// These three values are read without checking a flag; this constructor
						// only runs after the mode 0x05 check in ExtMuxOutStatus.
						muxStatus = diag.MuxStatus_Out1;
						muxPhaseError_LT50R = diag.MuxPhaseError_LT50R_Out1;
						muxPhaseError_GT50R = diag.MuxPhaseError_GT50R_Out1;
					}

					#endregion

					#region Instance Variables

					public byte muxStatus;
					public byte muxPhaseError_LT50R;
					public byte muxPhaseError_GT50R;

					#endregion
				}
				public sealed class Mux2
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mux2 class.
					/// </summary>
					/// <param name="diag">The reader diagnostic structure.</param>
					public Mux2(NortavioIscReaderDiagnostic diag)
					{
						MuxStatus = diag.MuxStatus_Out2;
						MuxPhaseError_LT50R = diag.MuxPhaseError_LT50R_Out2;
						MuxPhaseError_GT50R = diag.MuxPhaseError_GT50R_Out2;
					}

					#endregion

					#region Instance Variables

					public byte MuxStatus;
					public byte MuxPhaseError_LT50R;
					public byte MuxPhaseError_GT50R;

					#endregion
				}
				public sealed class Mux3
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mux3 class.
					/// </summary>
					/// <param name="diag">The reader diagnostic structure.</param>
					public Mux3(NortavioIscReaderDiagnostic diag)
					{
						MuxStatus = diag.MuxStatus_Out3;
						MuxPhaseError_LT50R = diag.MuxPhaseError_LT50R_Out3;
						MuxPhaseError_GT50R = diag.MuxPhaseError_GT50R_Out3;
					}

					#endregion

					#region Instance Variables

					public byte MuxStatus;
					public byte MuxPhaseError_LT50R;
					public byte MuxPhaseError_GT50R;

					#endregion
				}
				public sealed class Mux4
				{
					#region Constructors and Destructors

					/// <summary>
					/// Creates a new instance of the Mux4 class.
					/// </summary>
					/// <param name="diag">The reader diagnostic structure.</param>
					public Mux4(NortavioIscReaderDiagnostic diag)
					{
						muxStatus = diag.MuxStatus_Out4;
						muxPhaseError_LT50R = diag.MuxPhaseError_LT50R_Out4;
						muxPhaseError_GT50R = diag.MuxPhaseError_GT50R_Out4;
					}

					#endregion

					#region Instance Variables

					public byte muxStatus;
					public byte muxPhaseError_LT50R;
					public byte muxPhaseError_GT50R;

					#endregion
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public Mux1 mux1;
				public Mux2 mux2;
				public Mux3 mux3;
				public Mux4 mux4;

				#endregion
			}
			/// <summary>
			/// A BatteryStatus class (only if a reader with battery).
			/// </summary>
			public sealed class BatteryStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the BatteryStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public BatteryStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x10Read;
					if (isValid)
					{
						// The voltage is copied unchanged from the library as a uint; no unit
						// conversion is done here.
						batteryVoltage = diag.BatteryVoltage;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public uint batteryVoltage;

				#endregion
			}
			/// <summary>
			/// A FwStatus class.
			/// </summary>
			public sealed class FwStatus
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the FwStatus class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public FwStatus(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x20Read;
					if (isValid)
					{
						statusText = diag.sFirmwareStatus;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				/// <summary>
				/// Starts out empty so that statusText is not null when mode 0x20 was not read. The
				/// assignment below may still set it to whatever the library returns.
				/// </summary>
				public string statusText = "";

				#endregion
			}
			/// <summary>
			/// A CfgChange class.
			/// </summary>
			public sealed class CfgChange
			{
				#region Constructors and Destructors

				/// <summary>
				/// Creates a new instance of the CfgChange class.
				/// </summary>
				/// <param name="diag">The reader diagnostic structure.</param>
				public CfgChange(NortavioIscReaderDiagnostic diag)
				{
					isValid = diag.bIsMode0x21Read;
					if (isValid)
					{
						status = diag.ConfigParaChangeStatus;
					}
				}

				#endregion

				#region Instance Variables

				public bool isValid;
				public byte status;

				#endregion
			}

			#endregion

			#region Instance Variables

			public ReaderStatus readerStatus;
			public ExtMuxStatus extMuxStatus;
			public CfgAndDecoderStatus cfgAndDecoderStatus;
			public ExtMuxOutStatus extMuxOutStatus;
			public FwStatus fwStatus;
			public CfgChange cfgChange;
			public BatteryStatus batteryStatus;
			private NortavioIscReaderDiagnostic m_Diag;

			#endregion
		}

		#endregion

		#region Instance Variables

		/// <summary>
		/// The wrapped reader does all device communication; every Read/Get call here goes through
		/// it, and it is set once in the constructor and never replaced.
		/// </summary>
		private NortavioIscReader m_Reader;

		#endregion
	}
}
