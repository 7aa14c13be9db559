// Example: connects to a reader over TCP, prints its identity and disconnects.
// Usage: dotnet run --project example -- <host> <port>
using System;
using LORNEBEX;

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
