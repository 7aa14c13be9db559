using System;

using LORNEBEX;

namespace LORNEBEX.TagHandler
{
	/// <summary>	
	///	NORTAVIO ISC tag handler class (transponder handler) for the following tags: 
	/// ISO 15693-3 / Texas Instruments Tag-it family (RFID tags). 
	/// </summary>
	public class NortavioIscTagHandler_ISO15693_TI : NortavioIscTagHandler_ISO15693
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
		public	NortavioIscTagHandler_ISO15693_TI(NortavioIscReader iscReader, NortavioIsoTableItem tabItem) : base(iscReader, 0xE0070000, tabItem) 
		{
			// Generic handler for TI Tag-it tags; only the name is set here, and more specific TI
			// handlers derive from this class.
			tagName = "ISO 15693 : TI";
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
		internal	NortavioIscTagHandler_ISO15693_TI(NortavioIscReader iscReader, UInt32 tagHandlerType, NortavioIsoTableItem tabItem) : base(iscReader, tagHandlerType, tabItem) 
		{
			// Internal variant used by auto detection; it passes the detected handler type through
			// unchanged.
			tagName = "ISO 15693 : TI";
		}
	}
}
