using System;

using LORNEBEX;

namespace LORNEBEX.TagHandler
{
	/// <summary>	
	///	NORTAVIO ISC tag handler class (transponder handler) for the following tags: 
	/// ISO 18000-3M3 (RFID tags). 
	/// </summary>
	public class NortavioIscTagHandler_ISO18000_3M3 : NortavioIscTagHandler_EPC_Class1_Gen2
	{
		/// <summary>
		///	
		///	Constructor
		///	
		///	@param iscReader
		///	ISC reader object.
		///	@param tabItem
		///	Table item object which defines the tag type the transponder
		///	reader (iscAdapter) shall run.
		/// </summary>
		public	NortavioIscTagHandler_ISO18000_3M3(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) : base(iscReader, 100u, tabItem) 
		{
			// The fixed handler type 100 is passed to the EPC Class1 Gen2 base, so this handler
			// reuses those commands for ISO 18000-3M3 tags.
			tagName = "ISO 18000-3M3";
		}

		/// <summary>	
		///	Constructor
		///	ONLY FOR INTERNAL USE!!
		///	
		///	@param iscReader
		///	ISC reader object.
		///	@param tagHandlerType
		///	Auto detected tag handler type.
		///	@param tabItem
		///	Table item object which defines the tag type the transponder
		///	reader (iscAdapter) shall run.
		/// </summary>
		internal	NortavioIscTagHandler_ISO18000_3M3(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) : base(iscReader, tagHandlerType, tabItem) 
		{
			tagName = "ISO 18000-3M3";
		}
	}
}
