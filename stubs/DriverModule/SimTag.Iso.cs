// Stand-in for a transponder's state that the ISO host commands use on every tag family: its family
// (from the transponder type), the ISO 15693 quiet state and what a power cycle of the RF field clears.
namespace LORNEBEX
{
	internal sealed partial class SimTag
	{
		/// <summary>Quiet (0xB0/0x02): answers no inventory nor non-addressed command until reset to ready or selected.</summary>
		public bool Quiet;

		/// <summary>RF reset or reboot: the tag leaves its quiet/halted, authenticated and password-presented state.</summary>
		public void PowerCycle()
		{
			Quiet = false;
			AuthSector = -1;
			Authenticated = false;
			Presented.Clear();
		}

		public TagFamily Family
		{
			get
			{
				if (Type == 0x03)
					return TagFamily.Iso15693;
				if (Type == 0x09 || Type >= 0x80)
					return TagFamily.Epc;
				return TagFamily.Iso14443;
			}
		}
	}
}
