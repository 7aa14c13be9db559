/*
 * Reads the simulated reader's settings from reader.json in the test output directory, parsing it
 * once when a property is first used, with comments and trailing commas allowed. Each property
 * looks its value up in the parsed root again on every access. The assembly attribute turns off
 * parallel test runs, so tests touching the one simulated reader run one at a time.
 */
using System;
using System.IO;
using System.Text.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sdk.Tests
{
	/// <summary>The simulated reader's addresses and keys, as its settings file gives them.</summary>
	internal static class SimSettings
	{
		/// <summary>
		/// A missing file or bad JSON makes the first property access fail with a
		/// TypeInitializationException.
		/// </summary>
		private static readonly JsonElement root = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "reader.json")),
			new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;

		public static string Host { get { return root.GetProperty("tcpHost").GetString(); } }
		public static int Port { get { return root.GetProperty("tcpPort").GetInt32(); } }
		public static int ComPort { get { return root.GetProperty("comPort").GetInt32(); } }
		public static int UsbDeviceId { get { return root.GetProperty("usbDeviceId").GetInt32(); } }
		public static string AuthentKey { get { return root.GetProperty("authentKey").GetString(); } }
		public static string Password { get { return root.GetProperty("password").GetString(); } }
		/// <summary>
		/// GetByte throws if the value lies outside 0 to 255.
		/// </summary>
		public static byte Inputs { get { return root.GetProperty("inputs").GetByte(); } }
	}
}
