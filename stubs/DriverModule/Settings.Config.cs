// Stand-in for the reader device: the default configuration of the reader, from the "config" section
// of the settings file (parameter name -> type and value). The reader knows exactly these parameters.
using System.Collections.Generic;
using System.Globalization;

namespace LORNEBEX
{
	internal sealed partial class ReaderSettings
	{
		/// <summary>Default configuration: parameter name ("Struct.Path.Member") -> type and value.</summary>
		public Dictionary<string, ConfigPara> Config { get; set; } = new Dictionary<string, ConfigPara>();
	}

	/// <summary>
	/// One configuration parameter: its type ("bool", "byte", "uint", "long", "string" or "bytes") and its
	/// value as text (bool true/false, byte and bytes in hex, uint and long decimal). Never changed once made.
	/// </summary>
	internal sealed class ConfigPara
	{
		public const string BOOL = "bool";
		public const string BYTE = "byte";
		public const string UINT = "uint";
		public const string LONG = "long";
		public const string STRING = "string";
		public const string BYTES = "bytes";

		public string Type { get; init; } = "";
		public string Value { get; init; } = "";

		/// <summary>True for one of the six type names.</summary>
		public static bool IsType(string type)
		{
			return type == BOOL || type == BYTE || type == UINT || type == LONG || type == STRING || type == BYTES;
		}

		public static ConfigPara Of(bool v) { return new ConfigPara { Type = BOOL, Value = v ? "true" : "false" }; }
		public static ConfigPara Of(byte v) { return new ConfigPara { Type = BYTE, Value = v.ToString("X2") }; }
		public static ConfigPara Of(uint v) { return new ConfigPara { Type = UINT, Value = v.ToString(CultureInfo.InvariantCulture) }; }
		public static ConfigPara Of(long v) { return new ConfigPara { Type = LONG, Value = v.ToString(CultureInfo.InvariantCulture) }; }
		public static ConfigPara Of(string v) { return new ConfigPara { Type = STRING, Value = v }; }
		public static ConfigPara Of(byte[] v) { return new ConfigPara { Type = BYTES, Value = Hex.ToHex(v) }; }

		/// <summary>The value as its type gives it (bool, byte, uint, long, string or byte[]); null if it does not fit the type.</summary>
		public object Parse()
		{
			switch (Type)
			{
				case BOOL:
					return bool.TryParse(Value, out bool b) ? b : null;
				case BYTE:
					return byte.TryParse(Value, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out byte y) ? y : null;
				case UINT:
					return uint.TryParse(Value, NumberStyles.None, CultureInfo.InvariantCulture, out uint u) ? u : null;
				case LONG:
					return long.TryParse(Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l) ? l : null;
				case STRING:
					return Value;
				case BYTES:
					return Hex.ToBytes(Value);
				default:
					return null;
			}
		}
	}
}
