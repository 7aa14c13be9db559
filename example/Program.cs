// Example: connects to a reader over TCP, prints its identity, the tags in its field and the first
// blocks of an ISO 15693 tag, and disconnects.
// Usage: dotnet run --project example -- <host> <port>
using System;
using System.Collections.Generic;
using LORNEBEX;
using LORNEBEX.TagHandler;

class Program
{
	static int Main(string[] args)
	{
		if (args.Length < 2)
		{
			Console.WriteLine("usage: Example <host> <port>");
			return 1;
		}

		NortavioIscReader reader = new NortavioIscReader();
		try
		{
			reader.ConnectTCP(args[0], int.Parse(args[1]));

			NortavioIscReaderInfo info = reader.GetReaderInfo();
			Console.WriteLine("Reader:   " + reader.GetReaderName());
			Console.WriteLine("Type:     " + reader.GetReaderType());
			Console.WriteLine("Firmware: " + FeHexConvert.ByteArrayToHexString(info.RfcSwVer));

			// Inventory: one handler per tag, of the class that the tag's UID selects.
			Dictionary<string, NortavioIscTagHandler> tags = reader.TagInventory(true, 0x00, 0);
			foreach (KeyValuePair<string, NortavioIscTagHandler> tag in tags)
				Console.WriteLine("Tag:      " + tag.Key + " " + tag.Value.GetType().Name);
			foreach (NortavioIscTagHandler tag in tags.Values)
			{
				if (tag is NortavioIscTagHandler_ISO15693 && tag.ReadMultipleBlocks(0, 4, out uint blockSize, out byte[] data) == 0)
				{
					Console.WriteLine("Blocks:   " + tag.GetUid() + " 0-3: " + FeHexConvert.ByteArrayToHexString(data));
					break;
				}
			}

			reader.DisConnect();
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.Message);
			return 1;
		}
		finally
		{
			reader.Dispose();
		}
		return 0;
	}
}
