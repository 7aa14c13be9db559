// Stand-in for the driver module's static helpers (Misc_MC): error texts, reader, transponder and
// manufacturer names, and the versions of the libraries it consists of.
using System.Collections.Generic;

namespace LORNEBEX
{
	internal static class Misc
	{
		private static readonly Dictionary<byte, string> transponders = new Dictionary<byte, string>
		{
			{ 0x00, "I-Code1" }, { 0x01, "Tag-it HF" }, { 0x03, "ISO 15693" }, { 0x04, "ISO 14443-A" },
			{ 0x05, "ISO 14443-B" }, { 0x06, "I-Code EPC" }, { 0x07, "I-Code UID" }, { 0x08, "Innovision Jewel" },
			{ 0x09, "ISO 18000-3M3" }, { 0x0A, "STM SR176" }, { 0x0B, "STM SRIxx" }, { 0x0C, "MCRFxxx" },
			{ 0x0E, "Keyboard" }, { 0x10, "Innovatron" }, { 0x11, "ASK CTx" }, { 0x80, "ISO 18000-6 A" },
			{ 0x81, "ISO 18000-6 B" }, { 0x83, "EM4222" }, { 0x84, "EPC Class1 Gen2" }, { 0x88, "EPC Class0" },
			{ 0x89, "EPC Class1 Gen1" },
		};

		// ISO/IEC 7816-6 manufacturer codes of the ISO 15693 UID (byte 2).
		private static readonly Dictionary<uint, string> manufacturers = new Dictionary<uint, string>
		{
			{ 0x02, "STMicroelectronics" }, { 0x04, "NXP Semiconductors" }, { 0x05, "Infineon Technologies" },
			{ 0x07, "Texas Instruments" }, { 0x08, "Fujitsu" }, { 0x16, "EM Microelectronic-Marin" },
			{ 0x17, "KSW Microtec" }, { 0x2B, "Maxim" }, { 0x36, "IDS Microchip" },
		};

		// EPC Class 1 Gen 2 mask designer IDs (TID bank).
		private static readonly Dictionary<uint, string> maskDesigners = new Dictionary<uint, string>
		{
			{ 0x001, "Impinj" }, { 0x002, "Texas Instruments" }, { 0x003, "Alien Technology" }, { 0x004, "Intelleflex" },
			{ 0x006, "NXP Semiconductors" }, { 0x007, "STMicroelectronics" }, { 0x00B, "EM Microelectronic-Marin" },
			{ 0x034, "IDS Microchip" },
		};

		public static string TransponderName(byte type)
		{
			return transponders.TryGetValue(type, out string n) ? n : "unknown transponder type 0x" + type.ToString("X2");
		}

		public static string Manufacturer(uint code)
		{
			return manufacturers.TryGetValue(code, out string n) ? n : "unknown manufacturer 0x" + code.ToString("X2");
		}

		public static string MaskDesigner(uint code)
		{
			return maskDesigners.TryGetValue(code, out string n) ? n : "unknown mask designer 0x" + code.ToString("X3");
		}

		/// <summary>The simulated reader's name for its own type, else a generic name.</summary>
		public static string ReaderName(uint readerType)
		{
			SimReader r = SimReader.Current;
			return readerType == r.ReaderType ? r.Settings.Name : "reader type " + readerType;
		}

		public static string DependentLibVersions()
		{
			return "feisc: V" + NORTAVIO_ISCReaderModule_MC.LIB_VERSION + " installed\n"
				+ "fetcp: V" + NORTAVIO_ISCReaderModule_MC.LIB_VERSION + " installed\n"
				+ "feusb: V" + NORTAVIO_ISCReaderModule_MC.LIB_VERSION + " installed\n";
		}
	}
}

namespace LORNEBEX.NORTAVIO.Core
{
	public static class Misc_MC
	{
		public static string GetISO15693Manufacturer(uint mfrCode) { return Misc.Manufacturer(mfrCode); }
		public static string GetEpcC1G2MaskDesignerName(uint MDID) { return Misc.MaskDesigner(MDID); }
	}
}

namespace NORTAVIO.Core
{
	public static class Misc_MC
	{
		public static string GetErrorText(int errorCode) { return LORNEBEX.DriverError.Text(errorCode); }
		public static string GetReaderName(uint readerType) { return LORNEBEX.Misc.ReaderName(readerType); }
		public static string GetDependentLibVersions() { return LORNEBEX.Misc.DependentLibVersions(); }
	}
}
