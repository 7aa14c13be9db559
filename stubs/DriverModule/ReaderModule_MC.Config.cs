// Stand-in for the driver module's reader configuration: the module keeps a copy of the reader's
// configuration (RAM and EEPROM side, as read from the reader), single parameters of it by name, its
// transfer to and from a plain XML file, and the byte containers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		// XML file errors (codes as the SDK's Nortavio class lists them).
		private const int XML_ERROR_NO_XML_FILE = -200;
		private const int XML_ERROR_NO_LORNEBEX_TAG = -201;
		private const int XML_ERROR_TAG_NOT_FOUND = -203;
		private const int XML_ERROR_DOC_NOT_WELL_FORMED = -204;
		private const int XML_ERROR_NO_TAG_VALUE = -205;
		private const int XML_ERROR_NO_TAG_ATTRIBUTE = -206;

		/// <summary>The module's copy of the configuration: [0] RAM, [1] EEPROM; null until read.</summary>
		private Dictionary<string, ConfigPara>[] config = new Dictionary<string, ConfigPara>[2];
		private Dictionary<int, byte[]> byteContainers = new Dictionary<int, byte[]>();

		#region configuration

		/// <summary>Fetches the reader's configuration (EEPROM or RAM side) into the module's copy.</summary>
		public int ReadCompleteConfiguration(bool EEPROM)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				lock (Device.Sync)
				{
					config[EEPROM ? 1 : 0] = new Dictionary<string, ConfigPara>(Device.Config(EEPROM));
				}
				return Result(0);
			}
		}

		/// <summary>Sends the module's copy (EEPROM or RAM side) to the reader.</summary>
		public int WriteCompleteConfiguration(bool EEPROM)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				Dictionary<string, ConfigPara> copy = config[EEPROM ? 1 : 0];
				if (copy == null)
					return Result(DriverError.NO_DATA);
				lock (Device.Sync)
				{
					Dictionary<string, ConfigPara> cfg = Device.Config(EEPROM);
					foreach (KeyValuePair<string, ConfigPara> p in copy)
					{
						if (!Device.KnowsConfigPara(p.Key))
							return Result(DriverError.ISC_UNKNOWN_PARAMETER);
						if (p.Value.Type != Device.Settings.Config[p.Key].Type || p.Value.Parse() == null)
							return Result(DriverError.PARAMETER);
					}
					foreach (KeyValuePair<string, ConfigPara> p in copy)
						cfg[p.Key] = p.Value;
				}
				return Result(0);
			}
		}

		/// <summary>Restores the reader's default configuration on the EEPROM or RAM side.</summary>
		public int ResetCompleteConfiguration(bool EEPROM)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				lock (Device.Sync)
				{
					Device.ResetConfig(EEPROM);
				}
				return Result(0);
			}
		}

		/// <summary>Makes the reader take its EEPROM configuration into RAM.</summary>
		public int ApplyConfiguration(bool EEPROM)
		{
			lock (Sync)
			{
				int ret = CheckAccess();
				if (ret != 0)
					return Result(ret);
				lock (Device.Sync)
				{
					Device.ApplyConfig();
				}
				return Result(0);
			}
		}

		/// <summary>0 if the reader has a configuration parameter of this name.</summary>
		public int TestConfigPara(string paraName)
		{
			if (paraName == null)
				return Err(DriverError.NULL_POINTER);
			int ret = CheckAccess();
			if (ret != 0)
				return Err(ret);
			return Err(Device.KnowsConfigPara(paraName) ? 0 : DriverError.ISC_UNKNOWN_PARAMETER);
		}

		#endregion

		#region single parameters of the module's copy

		private int GetPara(string paraName, bool EEPROM, string type, out object value)
		{
			value = null;
			if (paraName == null)
				return DriverError.NULL_POINTER;
			Dictionary<string, ConfigPara> copy = config[EEPROM ? 1 : 0];
			if (copy == null)
				return DriverError.NO_DATA;
			if (!copy.TryGetValue(paraName, out ConfigPara p))
				return DriverError.ISC_UNKNOWN_PARAMETER;
			if (p.Type != type)
				return DriverError.PARAMETER;
			value = p.Parse();
			return value == null ? DriverError.PARAMETER : 0;
		}

		private int SetPara(string paraName, ConfigPara value, bool EEPROM)
		{
			if (paraName == null)
				return Err(DriverError.NULL_POINTER);
			Dictionary<string, ConfigPara> copy = config[EEPROM ? 1 : 0];
			if (copy == null)
				return Err(DriverError.NO_DATA);
			if (!copy.TryGetValue(paraName, out ConfigPara p))
				return Err(DriverError.ISC_UNKNOWN_PARAMETER);
			if (p.Type != value.Type)
				return Err(DriverError.PARAMETER);
			copy[paraName] = value;
			return Err(0);
		}

		public int GetConfigPara(string paraName, out bool data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.BOOL, out object v);
			data = ret == 0 && (bool)v;
			return Err(ret);
		}

		public int GetConfigPara(string paraName, out byte data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.BYTE, out object v);
			data = ret == 0 ? (byte)v : (byte)0;
			return Err(ret);
		}

		public int GetConfigPara(string paraName, out uint data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.UINT, out object v);
			data = ret == 0 ? (uint)v : 0;
			return Err(ret);
		}

		public int GetConfigPara(string paraName, out long data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.LONG, out object v);
			data = ret == 0 ? (long)v : 0;
			return Err(ret);
		}

		public int GetConfigPara(string paraName, out string data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.STRING, out object v);
			data = (string)v;
			return Err(ret);
		}

		public int GetConfigPara(string paraName, out byte[] data, bool EEPROM)
		{
			int ret = GetPara(paraName, EEPROM, ConfigPara.BYTES, out object v);
			data = (byte[])v;
			return Err(ret);
		}

		public int SetConfigPara(string paraName, bool data, bool EEPROM) { return SetPara(paraName, ConfigPara.Of(data), EEPROM); }
		public int SetConfigPara(string paraName, byte data, bool EEPROM) { return SetPara(paraName, ConfigPara.Of(data), EEPROM); }
		public int SetConfigPara(string paraName, uint data, bool EEPROM) { return SetPara(paraName, ConfigPara.Of(data), EEPROM); }
		public int SetConfigPara(string paraName, long data, bool EEPROM) { return SetPara(paraName, ConfigPara.Of(data), EEPROM); }

		public int SetConfigPara(string paraName, string data, bool EEPROM)
		{
			if (data == null)
				return Err(DriverError.NULL_POINTER);
			return SetPara(paraName, ConfigPara.Of(data), EEPROM);
		}

		public int SetConfigPara(string paraName, ref byte[] data, int dataLength, bool EEPROM)
		{
			if (data == null)
				return Err(DriverError.NULL_POINTER);
			if (dataLength < 0 || dataLength > data.Length)
				return Err(DriverError.PARAMETER);
			return SetPara(paraName, ConfigPara.Of(data.AsSpan(0, dataLength).ToArray()), EEPROM);
		}

		#endregion

		#region XML files and byte containers

		/// <summary>Writes the module's copy of the configuration to an XML file.</summary>
		public int TransferReaderCfgToXmlFile(string fileName)
		{
			return Err(SaveXml(fileName, false));
		}

		/// <summary>Reads an XML file into the module's copy (the sides that the file holds).</summary>
		public int TransferXmlFileToReaderCfg(string fileName)
		{
			return Err(LoadXml(fileName, false));
		}

		/// <summary>Loads (read = true) or saves the whole module copy: both sides and the byte containers.</summary>
		public int Serialize(bool read, string fileName)
		{
			return Err(read ? LoadXml(fileName, true) : SaveXml(fileName, true));
		}

		public int GetByteContainer(int arrayID, out byte[] data)
		{
			data = null;
			if (!byteContainers.TryGetValue(arrayID, out byte[] c))
				return Err(DriverError.NO_DATA);
			data = (byte[])c.Clone();
			return Err(0);
		}

		public int SetByteContainer(int arrayID, ref byte[] array)
		{
			if (array == null)
				return Err(DriverError.NULL_POINTER);
			byteContainers[arrayID] = (byte[])array.Clone();
			return Err(0);
		}

		/// <summary>
		/// File layout: &lt;LORNEBEX&gt; with one &lt;Config location="EEPROM|RAM"&gt; per side read, holding
		/// &lt;Para name=".." type=".."&gt;value&lt;/Para&gt;; the whole module adds &lt;Container id=".."&gt;hex&lt;/Container&gt;.
		/// </summary>
		private int SaveXml(string fileName, bool whole)
		{
			if (fileName == null)
				return DriverError.NULL_POINTER;
			try
			{
				using (XmlWriter w = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
				{
					w.WriteStartElement("LORNEBEX");
					for (int side = 1; side >= 0; side--)
					{
						if (config[side] == null)
							continue;
						w.WriteStartElement("Config");
						w.WriteAttributeString("location", side == 1 ? "EEPROM" : "RAM");
						foreach (KeyValuePair<string, ConfigPara> p in config[side])
						{
							w.WriteStartElement("Para");
							w.WriteAttributeString("name", p.Key);
							w.WriteAttributeString("type", p.Value.Type);
							w.WriteString(p.Value.Value);
							w.WriteEndElement();
						}
						w.WriteEndElement();
					}
					if (whole)
					{
						foreach (KeyValuePair<int, byte[]> c in byteContainers)
						{
							w.WriteStartElement("Container");
							w.WriteAttributeString("id", c.Key.ToString());
							w.WriteString(Hex.ToHex(c.Value));
							w.WriteEndElement();
						}
					}
					w.WriteEndElement();
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return DriverError.OPEN_FILE;
			}
			return 0;
		}

		private int LoadXml(string fileName, bool whole)
		{
			if (fileName == null)
				return DriverError.NULL_POINTER;
			if (!File.Exists(fileName))
				return XML_ERROR_NO_XML_FILE;
			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException)
			{
				return XML_ERROR_DOC_NOT_WELL_FORMED;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return DriverError.OPEN_FILE;
			}
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "LORNEBEX")
				return XML_ERROR_NO_LORNEBEX_TAG;

			Dictionary<string, ConfigPara>[] sides = new Dictionary<string, ConfigPara>[2];
			Dictionary<int, byte[]> containers = new Dictionary<int, byte[]>();
			foreach (XmlNode n in doc.DocumentElement.ChildNodes)
			{
				if (n is not XmlElement e)
					continue;
				if (e.Name == "Config")
				{
					string location = e.GetAttribute("location");
					if (location != "EEPROM" && location != "RAM")
						return XML_ERROR_NO_TAG_ATTRIBUTE;
					Dictionary<string, ConfigPara> side = new Dictionary<string, ConfigPara>();
					foreach (XmlNode pn in e.ChildNodes)
					{
						if (pn is not XmlElement p || p.Name != "Para")
							continue;
						string name = p.GetAttribute("name");
						string type = p.GetAttribute("type");
						if (name.Length == 0 || type.Length == 0)
							return XML_ERROR_NO_TAG_ATTRIBUTE;
						if (!ConfigPara.IsType(type))
							return XML_ERROR_TAG_NOT_FOUND;
						ConfigPara para = new ConfigPara { Type = type, Value = p.InnerText };
						if (para.Parse() == null)
							return XML_ERROR_NO_TAG_VALUE;
						side[name] = para;
					}
					sides[location == "EEPROM" ? 1 : 0] = side;
				}
				else if (whole && e.Name == "Container")
				{
					if (!int.TryParse(e.GetAttribute("id"), out int id))
						return XML_ERROR_NO_TAG_ATTRIBUTE;
					byte[] data = Hex.ToBytes(e.InnerText);
					if (data == null)
						return XML_ERROR_NO_TAG_VALUE;
					containers[id] = data;
				}
			}

			if (whole)
			{
				config = sides;
				byteContainers = containers;
			}
			else
			{
				for (int i = 0; i < 2; i++)
				{
					if (sides[i] != null)
						config[i] = sides[i];
				}
			}
			return 0;
		}

		#endregion
	}
}
