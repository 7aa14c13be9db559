/*
 * Wraps one shared reader's tag handling: library tag handlers are turned into TH_Base wrappers by
 * CreateTagHandler, which picks the wrapper class from each handler's type code, and the wrappers
 * are kept in a single map keyed by UID text. Inventory and GetTaskTagList clear that map and
 * rebuild it; Select swaps out one entry; GetTagList, GetTagHandler and GetSelectedTagHandler only
 * read it. Inventory, GetTagList and GetTaskTagList all hand back the same dictionary object, so a
 * caller's reference changes when the next inventory or task list clears and refills it. Inventory
 * and Select turn three library exception types into FeException; GetSelectedTagHandler and
 * CreateNonAddressedTagHandler turn only NortavioException.
 */
using System;
using System.Collections.Generic;
using LORNEBEX;
using LORNEBEX.TagHandler;

using NORTAVIO.Core.TagHandler;

namespace NORTAVIO.Core
{
	/// <summary>
	/// Built by ReaderModule with the reader it creates; it has no public constructor, so
	/// applications reach it through ReaderModule.ITag.
	/// </summary>
	public sealed class ITagGroup
	{

		/// <summary>
		/// The reader that ReaderModule also passes to its other groups; every tag command here
		/// goes through it.
		/// </summary>
		private LORNEBEX.NortavioIscReader m_Reader;
		/// <summary>
		/// One wrapper per UID text. Dictionary.Add throws ArgumentException on a repeated key, so
		/// every insert path relies on the reader reporting each UID only once.
		/// </summary>
		private Dictionary<string, TH_Base> m_mapTagHandler = new Dictionary<string, TH_Base>();


		/*!
	\brief Constructor.

	Internal use only!
	Do not use this member in application software.
	*/
		internal ITagGroup(LORNEBEX.NortavioIscReader reader)
		{
			// Stores only the reference; the constructor sends nothing to the reader.
			this.m_Reader = reader;
		}

		/// <summary>
		/// Sends an tag inventory command to the reader, returns the tag hanlder list of tags in the antenna fields. 
		/// The returned list of tag handlers differ by inventory type. Full, quickAcrive, quickPassive, etc.
		/// </summary>
		/// <param name="all">Defines if session 2 shall be used. <c>false</c> only session 1 -> faster. <c>true</c> session 1 and session 2.</param>
		/// <param name="mode">Selects the inventory type. Full, quickAcrive, quickPassive, etc.</param>
		/// <param name="antennas">Defines the antennas to be used. For example <c>0x00</c> all antennas, <c>0x01</c> antenna 1 only.</param>
		/// <returns>A <c>Dictionary</c> with the <c>TH_Base</c> objects.</returns>
		/// <exception cref="FeException">If a library or reader error occurs.</exception>
		public Dictionary<string, TH_Base> Inventory(bool all, byte mode, byte antennas)
		{
			// Holds each library handler in turn while the reader's inventory result is copied
			// into the map.
			LORNEBEX.TagHandler.NortavioIscTagHandler th = null;

			// Cleared before the reader is asked, so if TagInventory throws, the map is left empty
			// rather than holding the previous result.
			m_mapTagHandler.Clear();

			try
			{
				// Only the value of each pair is used; the map key is taken again from the
				// handler's own GetUid in AddNewTagHandler, not from this pair's key.
				foreach (KeyValuePair<string, LORNEBEX.TagHandler.NortavioIscTagHandler> pair in m_Reader.TagInventory(all, mode, antennas))
				{
					th = pair.Value;
					// Null entries in the reader's result are skipped, so they never appear in the
					// map.
					if (th != null)
					{
						AddNewTagHandler(th);
					}
				}
			}
			catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
			catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
			catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }

			// Returns the field itself rather than a copy.
			return m_mapTagHandler;
		}

		/// <summary>
		/// Selects a tag using its UID.
		/// </summary>
		/// <param name="tagHandler">Needed to initialize the tag handler object to be returned.</param>
		/// <param name="tagDriver">Device number of the RF port where the tag is in the RF field.</param>
		/// <returns>A <c>TH_Base</c> object.</returns>
		/// <exception cref="FeException">If a library or reader error occurs.</exception>
		public TH_Base Select(TH_Base tagHandler, uint tagDriver)
		{
			// Stays null only if an exception leaves the method, so a normal return always carries
			// a wrapper.
			TH_Base th = null;

			try
			{
				NortavioIscTagHandler thRead;
				// The reader gets the library handler behind the caller's wrapper plus the RF port
				// device number, and answers with its own handler for the selected tag.
				thRead = m_Reader.TagSelect(tagHandler.GetTagHandlerImpl(), tagDriver);
				// The old entry is removed by the caller's IDD before the new one is added, so
				// selecting a tag whose UID is unchanged does not hit a duplicate key; Remove does
				// nothing when the IDD is absent.
				m_mapTagHandler.Remove(tagHandler.GetIDD());
				// The wrapper class comes from the type code of the handler the reader returned,
				// not from the class of the wrapper passed in.
				th = CreateTagHandler(thRead);

				// Keyed by the returned handler's UID. If that differs from the removed IDD and is
				// already in the map, Add throws ArgumentException, which the catch clauses below
				// do not translate.
				m_mapTagHandler.Add(thRead.GetUid(), th);
			}
			catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }
			catch (LORNEBEX.FePortDriverException ex) { throw new FeException(ex); }
			catch (LORNEBEX.FeReaderDriverException ex) { throw new FeException(ex); }

			return th;
		}

		/// <summary>
		/// Returns the tag handler list of tags selected (when multi tag select presetting was activated) or read before with <c>ITagGroup.Inventory()</c>.
		/// Use <c>ITagGroup.Inventory()</c> to get the most current list of detected tag handlers.
		/// </summary>
		/// <returns>A <c>Dictionary</c> with the <c>TH_Base</c> objects.</returns>
		public Dictionary<string, TH_Base> GetTagList()
		{
			// Live reference to the map, so its content is whatever the last Inventory, Select or
			// task-list rebuild left in it.
			return m_mapTagHandler;
		}

		/// <summary>
		/// Rebuilds the map from the reader's tag list, which holds the tags the asynchronous
		/// inventory task found last.
		/// </summary>
		internal Dictionary<string, TH_Base> GetTaskTagList()
		{
			// Cleared first so that only the reader's current list ends up in the map.
			m_mapTagHandler.Clear();
			// Reader exceptions raised here are not wrapped into FeException, unlike in Inventory.
			foreach (KeyValuePair<string, LORNEBEX.TagHandler.NortavioIscTagHandler> pair in m_Reader.GetTagList())
			{
				// Every value is passed straight on without the null check that Inventory applies.
				AddNewTagHandler(pair.Value);
			}
			// Same map object as GetTagList returns.
			return m_mapTagHandler;
		}

		/// <summary>
		/// Returns the tag handler for this IDD.
		/// </summary>
		/// <param name="IDD">Uid in text form</param>
		/// <returns>A <c>TH_Base</c> object.</returns>
		public TH_Base GetTagHandler(string IDD)
		{
			// Stays null when the IDD is missing, so the result is null for unknown UIDs; a null
			// IDD makes ContainsKey throw ArgumentNullException.
			TH_Base th = null;

			if (m_mapTagHandler.ContainsKey(IDD))
			{
				// TryGetValue alone would give the same result; the ContainsKey test before it
				// just makes the not-found path explicit.
				m_mapTagHandler.TryGetValue(IDD, out th);
				return th;
			}
			return null;
		}

		/// <summary>
		/// Returns the tag handler of the tag which is currently selected.
		/// The internal list (TAB_Actualized section) is checked.
		/// </summary>
		/// <returns>A <c>TH_Base</c> object.</returns>
		public TH_Base GetSelectedTagHandler()
		{
			// Filled by GetTableData only after the table search finds an entry.
			string uid = "";
			try
			{
				// Searches the reader's ISO table from index 0 for an entry whose selected flag is
				// true; a negative index means no entry is marked selected.
				int index = m_Reader.FindTableIndex(0, LORNEBEX.NortavioIscReaderConst.ISO_TABLE, LORNEBEX.NortavioIscReaderConst.DATA_IS_SELECTED, true);
				// no actualized data found
				if (index < 0)
					return null;
				// Reads that entry's serial number as text; it must match a map key exactly,
				// including case and spacing, for a handler to be found.
				m_Reader.GetTableData(index, LORNEBEX.NortavioIscReaderConst.ISO_TABLE, LORNEBEX.NortavioIscReaderConst.DATA_SNR, out uid);

				// A tag that is selected in the reader but was never put into the map, for example
				// before any inventory, gives null.
				if (!m_mapTagHandler.ContainsKey(uid))
					return null;
				TH_Base th = null;

				// After TryGetValue the IDD is compared again below, so a wrapper stored under a
				// different key than its own IDD is not returned.
				m_mapTagHandler.TryGetValue(uid, out th);
				// Only a non-null wrapper whose own IDD equals the table's serial number passes.
				if (th != null && th.GetIDD().Equals(uid))
				{
					// Marks the wrapper's table item as selected so its state agrees with the
					// reader table before it is returned.
					th.GetTagHandlerImpl().GetTabItem().SetData(LORNEBEX.NortavioIscReaderConst.DATA_IS_SELECTED, true);
					return th;
				}
			}
			catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }

			// Reached when the stored wrapper is null or its IDD differs from the serial number.
			return null;
		}

		/// <summary>
		/// Creates an not addressed tag handler object.
		/// </summary>
		/// <param name="tagHandlerType">Type of the tag handler.</param>
		/// <returns>A <c>TH_Base</c> object.</returns>
		public TH_Base CreateNonAddressedTagHandler(uint tagHandlerType)
		{
			// The wrapper built here is returned without being added to the map, so GetTagList and
			// GetTagHandler do not see it.
			try
			{
				// The reader builds a library handler of the requested type that is not tied to a
				// UID.
				LORNEBEX.TagHandler.NortavioIscTagHandler th = m_Reader.CreateNonAddressedTagHandler(tagHandlerType);

				// The wrapper class follows the type code of the handler the reader built, so an
				// unknown code gives a plain TH_Base.
				return CreateTagHandler(th);
			}
			catch (LORNEBEX.NortavioException ex) { throw new FeException(ex); }

		}

		/// <summary>
		/// Shared by Inventory and GetTaskTagList: wraps one library handler and stores it under
		/// that handler's UID.
		/// </summary>
		private void AddNewTagHandler(LORNEBEX.TagHandler.NortavioIscTagHandler th)
		{
			// The wrapper is built before Add, so a duplicate UID throws only after
			// CreateTagHandler has run.
			TH_Base tH = CreateTagHandler(th);
			// Add rather than the indexer, so a UID reported twice raises ArgumentException
			// instead of silently replacing the first wrapper.
			m_mapTagHandler.Add(th.GetUid(), tH);
		}

		/// <summary>
		/// Maps a library handler to the core wrapper class for its type code. Each case casts to
		/// the library subclass that matches the code; if the object's runtime class does not match
		/// its code, the cast throws InvalidCastException.
		/// </summary>
		private TH_Base CreateTagHandler(LORNEBEX.TagHandler.NortavioIscTagHandler th)
		{

			// The type code, not the runtime class, decides the case, except for the STM M24LR64R
			// code below.
			uint driverType = th.GetTagHandlerType();

			switch (driverType)
			{
				// The basic type needs no cast, since TH_Base takes the base library handler.
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_BASIC:
					return new TH_Base(th);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693 thISO15693 = (NortavioIscTagHandler_ISO15693)th;
					return new TH_ISO15693(thISO15693);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_EPC_CLASS1_GEN2:
					LORNEBEX.TagHandler.NortavioIscTagHandler_EPC_Class1_Gen2 thEpc = (NortavioIscTagHandler_EPC_Class1_Gen2)th;
					return new TH_EPC_Class1_Gen2(thEpc);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443:
					NortavioIscTagHandler_ISO14443 thISO14443 = (NortavioIscTagHandler_ISO14443)th;
					return new TH_ISO14443(thISO14443);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_2:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2 thISO14443_2 = (NortavioIscTagHandler_ISO14443_2)th;
					return new TH_ISO14443_2(thISO14443_2);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3 thISO14443_3 = (NortavioIscTagHandler_ISO14443_3)th;
					return new TH_ISO14443_3(thISO14443_3);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4 thISO14443_4 = (NortavioIscTagHandler_ISO14443_4)th;
					return new TH_ISO14443_4(thISO14443_4);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_2_INNOVISION_JEWEL:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_Innovision_Jewel thISO14443_2_Innovision_Jewel = (NortavioIscTagHandler_ISO14443_2_Innovision_Jewel)th;
					return new TH_ISO14443_2_Innovision_Jewel(thISO14443_2_Innovision_Jewel);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_2_STM_SR176:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SR176 thISO14443_2_STM_SR176 = (NortavioIscTagHandler_ISO14443_2_STM_SR176)th;
					return new TH_ISO14443_2_STM_SR176(thISO14443_2_STM_SR176);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_2_STM_SRIxxx:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_2_STM_SRIxxx thISO14443_2_STM_SRIxxx = (NortavioIscTagHandler_ISO14443_2_STM_SRIxxx)th;
					return new TH_ISO14443_2_STM_SRIxxx(thISO14443_2_STM_SRIxxx);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_ASK_CTX:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_ASK_CTx thISO14443_3_ASK_CTx = (NortavioIscTagHandler_ISO14443_3_ASK_CTx)th;
					return new TH_ISO14443_3_ASK_CTx(thISO14443_3_ASK_CTx);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_Infineon_my_d thISO14443_3_Infineon_my_d = (NortavioIscTagHandler_ISO14443_3_Infineon_my_d)th;
					return new TH_ISO14443_3_Infineon_my_d(thISO14443_3_Infineon_my_d);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_INFINEON_MY_D_MOVE:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move thISO14443_3_Infineon_my_d_move = (NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move)th;
					return new TH_ISO14443_3_Infineon_my_d_move(thISO14443_3_Infineon_my_d_move);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_CLASSIC:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_MIFARE_Classic thISO14443_3_MIFARE_Classic = (NortavioIscTagHandler_ISO14443_3_MIFARE_Classic)th;
					return new TH_ISO14443_3_MIFARE_Classic(thISO14443_3_MIFARE_Classic);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL1:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1 thISO14443_3_MIFARE_Plus_SL1 = (NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL1)th;
					return new TH_ISO14443_3_MIFARE_Plus_SL1(thISO14443_3_MIFARE_Plus_SL1);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_PLUS_SL2:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2 thISO14443_3_MIFARE_Plus_SL2 = (NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2)th;
					return new TH_ISO14443_3_MIFARE_Plus_SL2(thISO14443_3_MIFARE_Plus_SL2);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_3_MIFARE_ULTRALIGHT:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight thISO14443_3_MIFARE_Ultralight = (NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight)th;
					return new TH_ISO14443_3_MIFARE_Ultralight(thISO14443_3_MIFARE_Ultralight);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_DESFIRE:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire thISO14443_4_MIFARE_DESFire = (NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire)th;
					return new TH_ISO14443_4_MIFARE_DESFire(thISO14443_4_MIFARE_DESFire);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL1:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1 thISO14443_4_MIFARE_Plus_SL1 = (NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL1)th;
					return new TH_ISO14443_4_MIFARE_Plus_SL1(thISO14443_4_MIFARE_Plus_SL1);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL2:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2 thISO14443_4_MIFARE_Plus_SL2 = (NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL2)th;
					return new TH_ISO14443_4_MIFARE_Plus_SL2(thISO14443_4_MIFARE_Plus_SL2);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_4_MIFARE_PLUS_SL3:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 thISO14443_4_MIFARE_Plus_SL3 = (NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3)th;
					return new TH_ISO14443_4_MIFARE_Plus_SL3(thISO14443_4_MIFARE_Plus_SL3);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO14443_INNOVATRON:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO14443_Innovatron thISO14443_Innovatron = (NortavioIscTagHandler_ISO14443_Innovatron)th;
					return new TH_ISO14443_Innovatron(thISO14443_Innovatron);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Infineon_my_d:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon_my_d thISO15693_Infineon_my_d = (NortavioIscTagHandler_ISO15693_Infineon_my_d)th;
					return new TH_ISO15693_Infineon_my_d(thISO15693_Infineon_my_d);

				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_EM:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM thISO15693_EM = (NortavioIscTagHandler_ISO15693_EM)th;
					return new TH_ISO15693_EM(thISO15693_EM);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_EM_4034:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_EM_4034 thISO15693_EM_4034 = (NortavioIscTagHandler_ISO15693_EM_4034)th;
					return new TH_ISO15693_EM_4034(thISO15693_EM_4034);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Fujitsu:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu thISO15693_Fujitsu = (NortavioIscTagHandler_ISO15693_Fujitsu)th;
					return new TH_ISO15693_Fujitsu(thISO15693_Fujitsu);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Fujitsu_MB89R1xx:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx thISO15693_Fujitsu_MB89R1xx = (NortavioIscTagHandler_ISO15693_Fujitsu_MB89R1xx)th;
					return new TH_ISO15693_Fujitsu_MB89R1xx(thISO15693_Fujitsu_MB89R1xx);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_Infineon:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_Infineon thISO15693_Infineon = (NortavioIscTagHandler_ISO15693_Infineon)th;
					return new TH_ISO15693_Infineon(thISO15693_Infineon);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP thISO15693_NXP = (NortavioIscTagHandler_ISO15693_NXP)th;
					return new TH_ISO15693_NXP(thISO15693_NXP);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_DNA:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA thISO15693_NXP_ICODE_DNA = (NortavioIscTagHandler_ISO15693_NXP_ICODE_DNA)th;
					return new TH_ISO15693_NXP_ICODE_DNA(thISO15693_NXP_ICODE_DNA);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI thISO15693_NXP_ICODE_SLI = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI)th;
					return new TH_ISO15693_NXP_ICODE_SLI(thISO15693_NXP_ICODE_SLI);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI_L:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L thISO15693_NXP_ICODE_SLI_L = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_L)th;
					return new TH_ISO15693_NXP_ICODE_SLI_L(thISO15693_NXP_ICODE_SLI_L);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLI_S:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S thISO15693_NXP_ICODE_SLI_S = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLI_S)th;
					return new TH_ISO15693_NXP_ICODE_SLI_S(thISO15693_NXP_ICODE_SLI_S);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX thISO15693_NXP_ICODE_SLIX = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX)th;
					return new TH_ISO15693_NXP_ICODE_SLIX(thISO15693_NXP_ICODE_SLIX);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX_L:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L thISO15693_NXP_ICODE_SLIX_L = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_L)th;
					return new TH_ISO15693_NXP_ICODE_SLIX_L(thISO15693_NXP_ICODE_SLIX_L);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX_S:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S thISO15693_NXP_ICODE_SLIX_S = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX_S)th;
					return new TH_ISO15693_NXP_ICODE_SLIX_S(thISO15693_NXP_ICODE_SLIX_S);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_NXP_ICODE_SLIX2:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2 thISO15693_NXP_ICODE_SLIX2 = (NortavioIscTagHandler_ISO15693_NXP_ICODE_SLIX2)th;
					return new TH_ISO15693_NXP_ICODE_SLIX2(thISO15693_NXP_ICODE_SLIX2);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_STM:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM thISO15693_STM = (NortavioIscTagHandler_ISO15693_STM)th;
					return new TH_ISO15693_STM(thISO15693_STM);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_STM_LRI2K:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRI2K thISO15693_STM_LRI2K = (NortavioIscTagHandler_ISO15693_STM_LRI2K)th;
					return new TH_ISO15693_STM_LRI2K(thISO15693_STM_LRI2K);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_STM_LRIS2K:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_LRIS2K thISO15693_STM_LRIS2K = (NortavioIscTagHandler_ISO15693_STM_LRIS2K)th;
					return new TH_ISO15693_STM_LRIS2K(thISO15693_STM_LRIS2K);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_STM_M24LR64R:
					// Several library classes share this one type code, so the runtime class
					// decides. The checks run in this order, the first match wins, and the plain
					// M24LR64R wrapper is the fallback.
					if (th is NortavioIscTagHandler_ISO15693_STM_M24LRxxER)
						return new TH_ISO15693_STM_M24LRxxER((NortavioIscTagHandler_ISO15693_STM_M24LRxxER)th);
					// Checked only when the M24LRxxER test has failed.
					if (th is NortavioIscTagHandler_ISO15693_STM_LRIS64K)
						return new TH_ISO15693_STM_LRIS64K((NortavioIscTagHandler_ISO15693_STM_LRIS64K)th);
					// Fallback for this type code; a handler of some other class with this code
					// fails the cast here.
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_M24LR64R thISO15693_STM_M24LR64R = (NortavioIscTagHandler_ISO15693_STM_M24LR64R)th;
					return new TH_ISO15693_STM_M24LR64R(thISO15693_STM_M24LR64R);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_STM_ST25DVxxK:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_STM_ST25DVxxK thISO15693_STM_ST25DVxxK = (NortavioIscTagHandler_ISO15693_STM_ST25DVxxK)th;
					return new TH_ISO15693_STM_ST25DVxxK(thISO15693_STM_ST25DVxxK);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_TI:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI thISO15693_TI = (NortavioIscTagHandler_ISO15693_TI)th;
					return new TH_ISO15693_TI(thISO15693_TI);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_TI_Tag_it_HFI_Plus:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus thISO15693_TI_Tag_it_HFI_Plus = (NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Plus)th;
					return new TH_ISO15693_TI_Tag_it_HFI_Plus(thISO15693_TI_Tag_it_HFI_Plus);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO15693_TI_Tag_it_HFI_Pro:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro thISO15693_TI_Tag_it_HFI_Pro = (NortavioIscTagHandler_ISO15693_TI_Tag_it_HFI_Pro)th;
					return new TH_ISO15693_TI_Tag_it_HFI_Pro(thISO15693_TI_Tag_it_HFI_Pro);
				case LORNEBEX.TagHandler.NortavioIscTagHandler.TYPE_ISO18000_3M3:
					LORNEBEX.TagHandler.NortavioIscTagHandler_ISO18000_3M3 thISO18000_3M3 = (NortavioIscTagHandler_ISO18000_3M3)th;
					return new TH_ISO18000_3M3(thISO18000_3M3);

				// Unknown type codes get a plain TH_Base rather than an error, so new library
				// types still appear in the map with only base features.
				default:
					return new TH_Base(th);
			}
		}




	}
}
