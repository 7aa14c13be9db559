// Stand-in for the driver module's buffered read mode: command 0x22 (read buffer) moves records of
// the simulated reader's data buffer into the BRM table, where GetTableData reads them.
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	public partial class NORTAVIO_ISCReaderModule_MC
	{
		/// <summary>Reader status: the data buffer holds no record.</summary>
		private const int NO_VALID_DATA = 0x92;

		/// <summary>Read buffer: request DATA-SETS "03 10 18 00 02"; response TR-DATA1/2 "03 10 18 02/03 01", DATA-SETS "03 10 18 05 02".</summary>
		[Command(0x22)]
		private int Cmd_0x22()
		{
			int wanted = (int)Tmp.U("03 10 18 00 02 00 00");
			List<BufferRecord> records = Device.TakeRecords(Math.Min(wanted, BrmTable.Size));
			FillBrm(records);
			byte tr1 = 0, tr2 = 0;
			foreach (BufferRecord r in records)
			{
				tr1 |= r.Tr1;
				tr2 |= r.Tr2;
			}
			Tmp.Put("03 10 18 02 01 00 00", tr1);
			Tmp.Put("03 10 18 03 01 00 00", tr2);
			Tmp.Put("03 10 18 05 02 00 00", (ulong)records.Count);
			return records.Count > 0 ? 0 : NO_VALID_DATA;
		}

		/// <summary>Replaces the BRM table's entries by the records (as many as the table holds).</summary>
		private void FillBrm(List<BufferRecord> records)
		{
			BrmTable.Reset();
			foreach (BufferRecord r in records)
			{
				TableEntry e = BrmTable.Add();
				if (e == null)
					break;
				r.Fill(e);
			}
		}
	}
}
