// Stand-in for the reader device: its configuration, kept in RAM and in EEPROM. Both start from the
// default configuration of the settings file; a reset restores the defaults on one side.
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class SimReader
	{
		private Dictionary<string, ConfigPara> configRam;
		private Dictionary<string, ConfigPara> configEeprom;

		/// <summary>The configuration in EEPROM or in RAM (parameter name -> value); callers hold Sync.</summary>
		public Dictionary<string, ConfigPara> Config(bool eeprom)
		{
			if (eeprom)
				return configEeprom ??= new Dictionary<string, ConfigPara>(Settings.Config);
			return configRam ??= new Dictionary<string, ConfigPara>(Settings.Config);
		}

		/// <summary>True if the reader has a configuration parameter of this name.</summary>
		public bool KnowsConfigPara(string name)
		{
			return Settings.Config.ContainsKey(name);
		}

		/// <summary>Restores the default configuration in EEPROM or in RAM.</summary>
		public void ResetConfig(bool eeprom)
		{
			if (eeprom)
				configEeprom = new Dictionary<string, ConfigPara>(Settings.Config);
			else
				configRam = new Dictionary<string, ConfigPara>(Settings.Config);
		}

		/// <summary>Takes the configuration in EEPROM into RAM.</summary>
		public void ApplyConfig()
		{
			configRam = new Dictionary<string, ConfigPara>(Config(true));
		}
	}
}
