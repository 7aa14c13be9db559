// Stand-in for a transponder's state that the ISO host commands use on every tag family: its family
// (from the transponder type) and the ISO 15693 quiet state.
namespace LORNEBEX
{
	internal sealed partial class SimTag
	{
		/// <summary>Quiet (0xB0/0x02): answers no inventory nor non-addressed command until reset to ready or selected.</summary>
		public bool Quiet;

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
