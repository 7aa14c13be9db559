#region Using Directives

using System;
using LORNEBEX;

#endregion

namespace NORTAVIO.Core
{
	/// <summary>
	/// BRM table group interface.
	/// </summary>
	public sealed class IBrmTableGroup
	{
		#region Constructors and Destructors

		/// <summary>
		/// Creates a new instance of the IBrmTableGroup class.
		/// </summary>
		/// <param name="parent">The owning reader module.</param>
		/// <param name="reader">NortavioIscReader object for communication with the reader via Mode commands.</param>
		internal IBrmTableGroup(ReaderModule parent, NortavioIscReader reader)
		{
			m_Parent = parent;
			m_Reader = reader;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the entry of the BRM table at the given index.
		/// </summary>
		/// <param name="index">Index of the entry in the BRM table.</param>
		/// <returns>The BRM table entry.</returns>
		public BrmTableItem GetItemByIndex(int index)
		{
			try
			{
				return new BrmTableItem((NortavioBrmTableItem)m_Reader.GetTableItem(index, NortavioIscReaderConst.BRM_TABLE));
			}
			catch (NortavioException ex)
			{
				throw new FeException(ex);
			}
			catch (FePortDriverException ex)
			{
				throw new FeException(ex);
			}
			catch (FeReaderDriverException ex)
			{
				throw new FeException(ex);
			}
		}

		#endregion

		#region Public Types

		/// <summary>
		/// This class represents one entry of the BRM table.
		/// </summary>
		public sealed class BrmTableItem
		{
			#region Constructors and Destructors

			/// <summary>
			/// Creates a new instance of the BrmTableItem class.
			/// </summary>
			/// <param name="item">The BRM table entry read from the reader.</param>
			internal BrmTableItem(NortavioBrmTableItem item)
			{
				m_Item = item;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Returns the BRM table entry this item was read from.
			/// </summary>
			public NortavioBrmTableItem GetBrmTableItemImpl()
			{
				return m_Item;
			}

			#endregion

			#region Instance Variables

			private NortavioBrmTableItem m_Item;

			#endregion
		}

		#endregion

		#region Instance Variables

		private ReaderModule m_Parent;
		private NortavioIscReader m_Reader;

		#endregion
	}
}
