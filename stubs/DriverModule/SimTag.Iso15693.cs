// Stand-in for an ISO 15693 transponder's memory rules and manufacturer state: block access with
// the tag's ISO error codes, passwords (props "pwdNN", NN = password number/id in hex) and the
// manufacturer state that commands write and read back (kept in Props by name).
using System;
using System.Collections.Generic;

namespace LORNEBEX
{
	internal sealed partial class SimTag
	{
		public const byte ISO_NOT_RECOGNIZED = 0x02, ISO_OPTION = 0x03, ISO_UNKNOWN = 0x0F,
			ISO_BLOCK_NOT_AVAILABLE = 0x10, ISO_ALREADY_LOCKED = 0x11, ISO_LOCKED = 0x12;

		/// <summary>Password numbers presented right (and not refused since).</summary>
		public readonly HashSet<int> Presented = new HashSet<int>();

		/// <summary>IC manufacturer code (ISO 15693 UID byte 1).</summary>
		public byte Mfr
		{
			get { return Uid.Length > 1 ? Uid[1] : (byte)0; }
		}

		/// <summary>A state field; created with zeros (width bytes) if the tag has none yet.</summary>
		public byte[] State(string name, int width)
		{
			if (!Props.TryGetValue(name, out byte[] v) || v.Length < width)
			{
				byte[] n = new byte[width];
				if (v != null)
					Array.Copy(v, n, v.Length);
				Props[name] = v = n;
			}
			return v;
		}

		public byte StateByte(string name)
		{
			return State(name, 1)[0];
		}

		public void SetState(string name, params byte[] v)
		{
			Props[name] = v;
		}

		/// <summary>0 if blocks first..first+n-1 exist, else the ISO error 'block not available'.</summary>
		public byte CheckBlocks(int first, int n)
		{
			return first < 0 || n < 0 || first + n > Blocks ? ISO_BLOCK_NOT_AVAILABLE : (byte)0;
		}

		public byte[] ReadBlocks(int first, int n)
		{
			byte[] data = new byte[n * BlockSize];
			Array.Copy(Memory, first * BlockSize, data, 0, data.Length);
			return data;
		}

		/// <summary>Writes n blocks (all or none); the ISO error when a block is missing or locked.</summary>
		public byte WriteBlocks(int first, int n, byte[] data)
		{
			byte err = CheckBlocks(first, n);
			if (err != 0)
				return err;
			for (int b = first; b < first + n; b++)
			{
				if (Locked[b])
					return ISO_LOCKED;
			}
			Array.Copy(data, 0, Memory, first * BlockSize, Math.Min(data.Length, n * BlockSize));
			return 0;
		}

		/// <summary>Locks blocks; 'already locked' if one of them is.</summary>
		public byte LockBlocks(int first, int n)
		{
			byte err = CheckBlocks(first, n);
			if (err != 0)
				return err;
			for (int b = first; b < first + n; b++)
			{
				if (Locked[b])
					return ISO_ALREADY_LOCKED;
			}
			for (int b = first; b < first + n; b++)
				Locked[b] = true;
			return 0;
		}

		/// <summary>Block security status: bit 0 locked; bits 1-4 the protect status of its 32-block sector (prop "protNN").</summary>
		public byte SecurityStatus(int block)
		{
			byte[] prot = Prop("prot" + (block / 32).ToString("X2"));
			return (byte)((Locked[block] ? 0x01 : 0x00) | (prot != null && prot.Length > 0 ? prot[0] & 0x1E : 0));
		}

		/// <summary>Compares a presented password with password number nr; records the result.</summary>
		public bool PresentPassword(int nr, byte[] pwd)
		{
			byte[] stored = Prop("pwd" + nr.ToString("X2"));
			if (stored != null && pwd != null && stored.AsSpan().SequenceEqual(pwd))
			{
				Presented.Add(nr);
				return true;
			}
			Presented.Remove(nr);
			return false;
		}

		/// <summary>Writes password number nr; allowed once it was presented (or if the tag has none yet) and while not locked.</summary>
		public byte WritePassword(int nr, byte[] pwd)
		{
			string name = "pwd" + nr.ToString("X2");
			if (Prop(name) != null && !Presented.Contains(nr))
				return ISO_UNKNOWN;
			if (StateByte("pwdLock" + nr.ToString("X2")) != 0)
				return ISO_LOCKED;
			Props[name] = (byte[])pwd.Clone();
			return 0;
		}
	}
}
