// Stand-in for the reader device: its identity, addresses, info pages and field come from a plain
// settings file (stubs/reader.json, copied beside the assembly; the environment variable
// NORTAVIO_READER_SETTINGS names another file).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LORNEBEX
{
	internal sealed partial class ReaderSettings
	{
		public string Name { get; set; } = "";
		public string Family { get; set; } = "ISC";
		public string TcpHost { get; set; } = "";
		public int TcpPort { get; set; }
		public int ComPort { get; set; }
		public int UsbDeviceId { get; set; }
		public byte BusAddress { get; set; } = 255;
		/// <summary>AES key for the host authentication (32, 48 or 64 hex characters).</summary>
		public string AuthentKey { get; set; } = "";
		/// <summary>True if the reader answers only an authenticated host.</summary>
		public bool AuthentRequired { get; set; }
		/// <summary>Reader password for the login command (hex).</summary>
		public string Password { get; set; } = "";
		/// <summary>Input states, bit 0 = input 1.</summary>
		public byte Inputs { get; set; }
		/// <summary>Reader info pages: mode (hex) -> field number (hex) -> value (hex bytes).</summary>
		public Dictionary<string, Dictionary<string, string>> ReaderInfo { get; set; } = new Dictionary<string, Dictionary<string, string>>();
		/// <summary>Diagnostic pages: mode (hex) -> index (decimal) -> value (hex bytes).</summary>
		public Dictionary<string, Dictionary<string, string>> Diagnostic { get; set; } = new Dictionary<string, Dictionary<string, string>>();
		public List<TagSettings> Tags { get; set; } = new List<TagSettings>();

		private static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			PropertyNameCaseInsensitive = true,
			ReadCommentHandling = JsonCommentHandling.Skip,
			AllowTrailingCommas = true,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
		};

		public static string DefaultPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("NORTAVIO_READER_SETTINGS");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "reader.json") : path;
			}
		}

		public static ReaderSettings Load(string path)
		{
			return JsonSerializer.Deserialize<ReaderSettings>(File.ReadAllText(path), options);
		}
	}

	/// <summary>One transponder in the reader's field.</summary>
	internal sealed partial class TagSettings
	{
		/// <summary>Transponder type as the ISO table reports it (e.g. 3 = ISO 15693).</summary>
		public byte Type { get; set; }
		public string Uid { get; set; } = "";
		public int BlockSize { get; set; } = 4;
		public int Blocks { get; set; }
		/// <summary>Initial memory (hex); missing bytes are zero.</summary>
		public string Data { get; set; } = "";
		/// <summary>Blocks that are write protected from the start.</summary>
		public List<int> Locked { get; set; } = new List<int>();
		public byte Afi { get; set; }
		public byte Dsfid { get; set; }
		public byte IcRef { get; set; }
		/// <summary>Antenna number the tag is seen on (1 = first antenna).</summary>
		public byte Antenna { get; set; } = 1;
		/// <summary>Family-specific state (passwords, configuration bytes ...), name -> hex.</summary>
		public Dictionary<string, string> Props { get; set; } = new Dictionary<string, string>();
	}
}
