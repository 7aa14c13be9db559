/*
 * Chooses and keeps the handler object for each row of the reader's ISO 14443 table, and lets
 * callers look those handlers up. Each of the three selection routines reads raw bytes from a
 * reader buffer with GetData and fetches the table item at the given index. It then walks a
 * decision tree over those bytes and the item's optInfo and uid fields to pick a handler class. If
 * the handler passed in already reports the chosen type, it is re-initialised with Init and
 * returned; otherwise a new handler is built for the table item and stored in the item's
 * tagHandler field, so the table and the caller share it. The lookup methods share the
 * mapTagHandler field: GetTagList rebuilds it from the table, GetTagHandler searches it after a
 * rebuild, and GetSelectedTagHandler reads it as last built while moving the isSelected flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using LORNEBEX.TagHandler;

namespace LORNEBEX
{
    public partial class NortavioIscReader
    {
        /// <summary>
        /// General method to select the <b>EVA format 1</b>.
        /// the <paramref name="tagHandler"/> passed to this method, will be checked for the correct type. If the <paramref name="tagHandler"/> is of the CorrectType it will be returned. 
        /// If the <paramref name="tagHandler"/> is not of the correct type, <b>a new TagHandler</b> will be created and returned.
        /// As case of exception this method returns <b>null</b>
        /// </summary>
        /// <param name="iIdx">Index in the readers existing tables, that allows to access the Idx' table row</param>
        /// <param name="tagHandler">a tag handler that might be updatet and returned in case of false type.</param>
        NortavioIscTagHandler TagSelect_EvaFormat1(int iIdx, NortavioIscTagHandler tagHandler)
        {
            // Logs entry with the runtime class name and the method name, so a derived reader
            // shows its own type in the trace.
            logger.Trace(NORTAVIO_Logger_MC.LRF_COMMAND, this.GetType().ToString() + "." + MethodInfo.GetCurrentMethod().Name);

            byte[] tempData = null;

            // tempData is indexed directly from here on. Bytes 0 and 1 form ATQ, byte 2 is SAK,
            // byte 3 is read as T0 and byte 4 as TBattrb. From offset 6 to 9 onward come the seven
            // bytes compared further down.
            GetData((int)MB_ISO.MB_eva_tags, (int)BR_ISO.BR_ISO_SAK_ATQ_UID, (int)LEN_ISO.LEN_ISO_SAK_ATQ_UID, out tempData);

            // ATQ is built big-endian from the first two bytes. For example, tempData[0] = 0x03
            // and tempData[1] = 0x44 give 0x0344, the value the optInfo 0x01 branch sends to the
            // DESFire handler.
            Int32 ATQ = ((tempData[0] & 0xFF) << 8) + (tempData[1] & 0xFF);
            Byte SAK  = tempData[2];


            // The as cast yields null when GetTableItem returns null or an item of another class.
            // The method then returns null, and no handler is built or changed.
            NortavioIsoTableItem typedItem = GetTableItem(iIdx, (int)FepTables.MAT_ISO_14443) as NortavioIsoTableItem;
            if (typedItem == null)
            {
                // No ISO14443 Tag found
                return null;
            }
            // The item's current handler and the caller's handler must both derive from
            // NortavioIscTagHandler_ISO14443. Otherwise null is returned and the table item keeps
            // the handler it had.
            if (!(typedItem.tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }
            if (!(tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }

            // The low two bits of optInfo split the tree. Values 0 and 1 get their own checks on
            // SAK, ATQ and uid, while 2 and 3 go straight to the last else, which picks the
            // generic ISO14443-4 handler without looking at tempData.
            if ((typedItem.optInfo & 0x03) == 0)
            {
                // In this branch a handler is chosen only when SAK has bit 0x20 set. With the bit
                // clear, no inner branch returns, and control reaches the error trace at the end,
                // which returns null.
                if ((SAK & 0x20) != 0)
                {
                    // Only a SAK of exactly 0x20 gets the finer ATQ checks. Any other SAK with bit
                    // 0x20 set, for example 0x28, takes the generic ISO14443-4 branch further
                    // down.
                    if (SAK == 0x20)
                    {
                        if ((ATQ == 0x0002) || (ATQ == 0x0004))
                        {
                            // The offset of the seven compared bytes starts at 5. It grows by one
                            // for each of the bits 0x10, 0x20 and 0x40 set in TBattrb, then by one
                            // more. For example, TBattrb 0x30 gives 5 + 2 + 1 = 8, so
                            // tempData[8..14] are compared; TBattrb 0x00 gives 6.
                            int iOffHistBy = 5;
                            byte T0     = tempData[3];
                            byte TBattrb = tempData[4];
                            // The copied seven bytes are compared with both arrays. A full match
                            // on either one selects the MIFARE Plus SL3 handler; any other content
                            // selects the generic ISO14443-4 handler.
                            byte[] mifarePlusHistBytesSL3       = { 0xC1, 0x05, 0x2F, 0x2F, 0x01, 0xBC, 0xD6 };
                            byte[] mifarePlusHistBytesSL3_blank = { 0xC1, 0x05, 0x2F, 0x2F, 0x00, 0x35, 0xC7 };
                            // With T0 below 0x09, no bytes are copied or compared, and the generic
                            // ISO14443-4 handler is chosen in the else branch.
                            if (T0 >= 0x09)
                            {
                                if ((TBattrb & 0x10) > 0)
                                {
                                    iOffHistBy++;
                                }

                                if ((TBattrb & 0x20) > 0)
                                {
                                    iOffHistBy++;
                                }

                                if ((TBattrb & 0x40) > 0)
                                {
                                    iOffHistBy++;
                                }

                                iOffHistBy++;


                                byte[] histBy = new byte[7];
                                // Array.Copy throws ArgumentException when tempData holds fewer
                                // than iOffHistBy + 7 bytes, for example fewer than 15 with the
                                // offset 8 above. Nothing here catches it, so it leaves the method
                                // and the table item is unchanged.
                                Array.Copy(tempData, iOffHistBy, histBy, 0, 7);
                                // SequenceEqual needs equal length and the same byte at every
                                // position, so all seven bytes must match one array.
                                if (histBy.SequenceEqual(mifarePlusHistBytesSL3) || histBy.SequenceEqual(mifarePlusHistBytesSL3_blank))
                                {
                                    // MIFARE Plus SL3
                                    if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_PLUS_SL3)
                                    {
                                        // This is the shape of every leaf in the tree. When the
                                        // passed handler does not already report the chosen type,
                                        // a new handler is built for this table item; it replaces
                                        // whatever the item held.
                                        NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 newTabHandler = null;
                                        newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3(this, typedItem);
                                        if (newTabHandler != null)
                                        {
                                            // Storing the new handler in the table item before
                                            // returning keeps the table and the caller on the same
                                            // object. GetTagList publishes typedItem.tagHandler,
                                            // so without this step the map would still hold the
                                            // old handler.
                                            typedItem.tagHandler = newTabHandler;
                                            return newTabHandler;
                                        }
                                    }
                                    else
                                    {
                                        // When the type already matches, the passed handler is
                                        // reused and re-initialised rather than rebuilt.
                                        // typedItem.tagHandler is not reassigned here, so the item
                                        // keeps the handler it held, which need not be the object
                                        // returned.
                                        tagHandler.Init();
                                        return tagHandler;
                                    }
                                }
                                else
                                {
                                    // other ISO14443-4 Tag
                                    if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                                    {
                                        // Reached when T0 is at least 0x09 but the seven bytes
                                        // match neither array.
                                        NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                        newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                        if (newTabHandler != null)
                                        {
                                            typedItem.tagHandler = newTabHandler;
                                            return newTabHandler;
                                        }
                                    }
                                    else
                                    {
                                        tagHandler.Init();
                                        return tagHandler;
                                    }
                                }
                            }
                            else
                            {
                                // other ISO14443-4 Tag
                                if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                                {
                                    // Reached when T0 is below 0x09; the buffer bytes after
                                    // TBattrb are not read in this case.
                                    NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                    newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                    if (newTabHandler != null)
                                    {
                                        typedItem.tagHandler = newTabHandler;
                                        return newTabHandler;
                                    }
                                }
                                else
                                {
                                    tagHandler.Init();
                                    return tagHandler;
                                }
                            }
                        }
                        else if ((ATQ == 0x0304) && (typedItem.uid[7] == 0x80))
                        {
                            // MIFARE DESFire
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_DESFIRE)
                            {
                                // Reached when SAK is 0x20, ATQ is 0x0304 and uid byte 7 is 0x80;
                                // both tests must hold. For example, ATQ 0x0304 with uid[7] 0x04
                                // goes to the generic branch below. uid is indexed at 7, so it
                                // needs at least eight bytes or an IndexOutOfRangeException is
                                // thrown.
                                NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                        }
                        else
                        {
                            // other ISO14443-4 Tag
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                            {
                                // Any other ATQ with SAK exactly 0x20, for example 0x0044, lands
                                // on the generic ISO14443-4 handler.
                                NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                        }
                    }
                    else
                    {
                        // other ISO14443-4 Tag
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                        {
                            // SAK has bit 0x20 set together with other bits, so ATQ is not
                            // examined.
                            NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                    }
                }
            }
            else if ((typedItem.optInfo & 0x03) == 0x01)
            {
                // In the optInfo 0x01 branch, the finer checks apply only when uid byte 7 is 0x04.
                // Other values are handled in the else branch, where only SAK bit 0x20 matters.
                if (typedItem.uid[7] == 0x04)
                {
                    // With uid[7] 0x04 but SAK bit 0x20 clear, no branch returns, and the method
                    // ends in the error trace with null.
                    if ((SAK & 0x20) != 0)
                    {
                        if (SAK == 0x20)
                        {
                            // This has the same shape as the optInfo 0 branch but uses different
                            // ATQ values. 0x0344 selects DESFire with no uid[7] 0x80 test, while
                            // 0x0042 or 0x0044 lead to the seven-byte comparison.
                            if (ATQ == 0x0344)
                            {
                                // MIFARE DESFire
                                if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_DESFIRE)
                                {
                                    NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire newTabHandler = null;
                                    newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_DESFire(this, typedItem);
                                    if (newTabHandler != null)
                                    {
                                        typedItem.tagHandler = newTabHandler;
                                        return newTabHandler;
                                    }
                                }
                                else
                                {
                                    tagHandler.Init();
                                    return tagHandler;
                                }
                            }
                            else if ((ATQ == 0x0042) || (ATQ == 0x0044))
                            {
                                // The offset is computed the same way as in the optInfo 0 branch.
                                // For example, TBattrb 0x70 gives 5 + 3 + 1 = 9, so
                                // tempData[9..15] are compared.
                                int iOffHistBy = 5;
                                byte T0 = tempData[3];
                                byte TBattrb = tempData[4];
                                byte[] mifarePlusHistBytesSL3 = { 0xC1, 0x05, 0x2F, 0x2F, 0x01, 0xBC, 0xD6 };
                                byte[] mifarePlusHistBytesSL3_blank = { 0xC1, 0x05, 0x2F, 0x2F, 0x00, 0x35, 0xC7 };
                                if (T0 >= 0x09)
                                {
                                    if ((TBattrb & 0x10) > 0)
                                    {
                                        iOffHistBy++;
                                    }

                                    if ((TBattrb & 0x20) > 0)
                                    {
                                        iOffHistBy++;
                                    }

                                    if ((TBattrb & 0x40) > 0)
                                    {
                                        iOffHistBy++;
                                    }

                                    iOffHistBy++;


                                    byte[] histBy = new byte[7];
                                    Array.Copy(tempData, iOffHistBy, histBy, 0, 7);
                                    // A match on either array selects MIFARE Plus SL3, and a
                                    // mismatch selects the generic handler, exactly as in the
                                    // optInfo 0 branch.
                                    if (histBy.SequenceEqual(mifarePlusHistBytesSL3) || histBy.SequenceEqual(mifarePlusHistBytesSL3_blank))
                                    {
                                        // MIFARE Plus SL3
                                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4_MIFARE_PLUS_SL3)
                                        {
                                            NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3 newTabHandler = null;
                                            newTabHandler = new NortavioIscTagHandler_ISO14443_4_MIFARE_Plus_SL3(this, typedItem);
                                            if (newTabHandler != null)
                                            {
                                                typedItem.tagHandler = newTabHandler;
                                                return newTabHandler;
                                            }
                                        }
                                        else
                                        {
                                            tagHandler.Init();
                                            return tagHandler;
                                        }
                                    }
                                    else
                                    {
                                        // other ISO14443-4 Tag
                                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                                        {
                                            NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                            newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                            if (newTabHandler != null)
                                            {
                                                typedItem.tagHandler = newTabHandler;
                                                return newTabHandler;
                                            }
                                        }
                                        else
                                        {
                                            tagHandler.Init();
                                            return tagHandler;
                                        }
                                    }
                                }
                                else
                                {
                                    // other ISO14443-4 Tag
                                    if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                                    {
                                        // T0 is below 0x09, so no bytes are compared.
                                        NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                        newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                        if (newTabHandler != null)
                                        {
                                            typedItem.tagHandler = newTabHandler;
                                            return newTabHandler;
                                        }
                                    }
                                    else
                                    {
                                        tagHandler.Init();
                                        return tagHandler;
                                    }
                                }
                            }
                            else
                            {
                                // other ISO14443-4 Tag
                                if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                                {
                                    // SAK is exactly 0x20 but ATQ is none of 0x0344, 0x0042 or
                                    // 0x0044.
                                    NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                    newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                    if (newTabHandler != null)
                                    {
                                        typedItem.tagHandler = newTabHandler;
                                        return newTabHandler;
                                    }
                                }
                                else
                                {
                                    tagHandler.Init();
                                    return tagHandler;
                                }
                            }
                        }
                        else
                        {
                            // other ISO14443-4 Tag
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                            {
                                // SAK has bit 0x20 set plus other bits, so ATQ is not examined.
                                NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                        }
                    }
                }
                else
                {
                    // For uid[7] other than 0x04, only SAK bit 0x20 is tested. For example, SAK
                    // 0x28 gives the generic handler, while SAK 0x08 falls through to the null
                    // return at the end.
                    if ((SAK & 0x20) != 0)
                    {
                        // other ISO14443-4 Tag
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                        {
                            NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                    }
                }
            }
            else
            {
                // other ISO14443-4 Tag
                if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                {
                    // The low optInfo bits are 2 or 3. The generic handler is chosen without
                    // reading SAK, ATQ or uid; the earlier check already required the passed
                    // handler to be an ISO14443 one.
                    NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                    newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                    if (newTabHandler != null)
                    {
                        typedItem.tagHandler = newTabHandler;
                        return newTabHandler;
                    }
                }
                else
                {
                    tagHandler.Init();
                    return tagHandler;
                }
            }

            // Reached when the low optInfo bits are 0 or 1 and SAK bit 0x20 is clear. In those
            // cases no handler is built and typedItem.tagHandler stays as it was.
            logger.Trace(NORTAVIO_Logger_MC.ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " Creation of TagHandler failed");
            return null;
        }

        /// <summary>
        /// General method to select the <b>EVA format 2</b>.
        /// the <paramref name="tagHandler"/> passed to this method, will be checked for the correct type. If the <paramref name="tagHandler"/> is of the CorrectType it will be returned. 
        /// If the <paramref name="tagHandler"/> is not of the correct type, <b>a new TagHandler</b> will be created and returned.
        /// As case of exception this method returns <b>null</b>
        /// </summary>
        /// <param name="iIdx">Index in the readers existing tables, that allows to access the Idx' table row</param>
        /// <param name="tagHandler">a tag handler that might be updatet and returned in case of false type.</param>
        NortavioIscTagHandler TagSelect_EvaFormat2(int iIdx, NortavioIscTagHandler tagHandler)
        {
            // Logs entry with the runtime class name and the method name.
            logger.Trace(NORTAVIO_Logger_MC.LRF_COMMAND, this.GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            // The array allocated here is not the one read below. GetData must assign its out
            // parameter, so tempData ends up as whatever array GetData supplies.
            byte[] tempData = new byte[1];
            // TR_PROTOCOL1
            GetData((int)MB_ISO.MB_evaformat2, (int)BR_ISO.BR_ISO_TR_PROTOCOL1, (int)LEN_ISO.LEN_ISO_TR_PROTOCOL1, out tempData);
            // Only the low four bits are kept, and only bit 0 is tested below. For example, 0x13
            // becomes 0x03 and selects case 0x01.
            tempData[0] = (byte)(tempData[0] & 0x0F);


            // The table lookup and checks are the same as in format 1. Here, though, the type of
            // the passed handler is checked inside each case rather than once up front.
            NortavioIsoTableItem typedItem = GetTableItem(iIdx, (int)FepTables.MAT_ISO_14443) as NortavioIsoTableItem;
            if (typedItem == null)
            {
                // No ISO14443 Tag found
                return null;
            }
            if (!(typedItem.tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }

            // Bit 0 decides the handler. When clear, it picks the ISO14443-3 handler; when set,
            // the ISO14443-4 handler. These two cases cover every result of the mask.
            switch (tempData[0] & 0x01)
            {
                case 0x00:
                    if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                    {
                        return null;
                    }
                    // The passed handler is replaced and stored in the table item unless it
                    // already reports the ISO14443-3 type, in which case it is re-initialised and
                    // returned.
                    if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3)
                    {
                        NortavioIscTagHandler_ISO14443_3 newTabHandler = null;
                        newTabHandler = new NortavioIscTagHandler_ISO14443_3(this, typedItem);
                        if (newTabHandler != null)
                        {
                            typedItem.tagHandler = newTabHandler;
                            return newTabHandler;
                        }
                    }
                    else
                    {
                        tagHandler.Init();
                        return tagHandler;
                    }
                    break;

                case 0x01:
                    if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                    {
                        return null;
                    }
                    // The same replace-or-reuse step applies to the ISO14443-4 type.
                    if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_4)
                    {
                        NortavioIscTagHandler_ISO14443_4 newTabHandler = null;
                        newTabHandler = new NortavioIscTagHandler_ISO14443_4(this, typedItem);
                        if (newTabHandler != null)
                        {
                            typedItem.tagHandler = newTabHandler;
                            return newTabHandler;
                        }
                    }
                    else
                    {
                        tagHandler.Init();
                        return tagHandler;
                    }
                    break;
            }

            logger.Trace(NORTAVIO_Logger_MC.ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " Creration of TagHandler failed");
            return null;
        }

        /// <summary>
        /// General method to select the <b>EVA format 3</b>.
        /// the <paramref name="tagHandler"/> passed to this method, will be checked for the correct type. If the <paramref name="tagHandler"/> is of the CorrectType it will be returned. 
        /// If the <paramref name="tagHandler"/> is not of the correct type, <b>a new TagHandler</b> will be created and returned.
        /// As case of exception this method returns <b>null</b>
        /// </summary>
        /// <param name="iIdx">Index in the readers existing tables, that allows to access the Idx' table row</param>
        /// <param name="tagHandler">a tag handler that might be updatet and returned in case of false type.</param>
        NortavioIscTagHandler TagSelect_EvaFormat3(int iIdx, NortavioIscTagHandler tagHandler)
        {
            // Logs entry with the runtime class name and the method name.
            logger.Trace(NORTAVIO_Logger_MC.LRF_COMMAND, this.GetType() + "." + MethodInfo.GetCurrentMethod().Name);

            byte[] tempData = new byte[1];
            // Reads one byte from the format-3 buffer. It is the switch value for optInfo 0, and
            // for optInfo 1 when uid[7] is 0x04.
            GetData((int)MB_ISO.MB_evaformat3, (int)BR_ISO.BR_ISO_TAG_HB_FAMILY, (int)LEN_ISO.LEN_ISO_TAG_HB_FAMILY, out tempData);

            NortavioIsoTableItem typedItem = GetTableItem(iIdx, (int)FepTables.MAT_ISO_14443) as NortavioIsoTableItem;
            if (typedItem == null)
            {
                // No ISO14443 Tag found
                return null;
            }

            // A table item whose current handler is not an ISO14443 one yields null before the
            // optInfo bits are examined.
            if (!(typedItem.tagHandler is NortavioIscTagHandler_ISO14443))
            {
                return null;
            }

            // The low two bits of optInfo choose the path. 0 selects on tempData[0] alone, 1 also
            // looks at uid bytes 6 and 7, and 2 or 3 skip both and end in the error trace with
            // null.
            if ((typedItem.optInfo & 0x03) == 0x00)
            {
                // Case 0x00 maps to the my-d handler, 0x08, 0x09, 0x18 and 0x88 map to MIFARE
                // Classic, and 0x10 and 0x11 map to MIFARE Plus SL2. Any unlisted byte, for
                // example 0x20, leaves the switch without returning and reaches the null return at
                // the end.
                switch (tempData[0])
                {
                    case 0x00:
                        // Each case first requires the passed handler to be an ISO14443 one. If it
                        // is not, null is returned and the table item keeps its handler.
                        if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                        {
                            return null;
                        }
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_INFINEON_MY_D)
                        {
                            NortavioIscTagHandler_ISO14443_3_Infineon_my_d newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_3_Infineon_my_d(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                        break;

                    case 0x08:
                    case 0x09:
                    case 0x18:
                    case 0x88:
                        if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                        {
                            return null;
                        }
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_CLASSIC)
                        {
                            NortavioIscTagHandler_ISO14443_3_MIFARE_Classic newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                        break;

                    case 0x10:
                    case 0x11:
                        if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                        {
                            return null;
                        }
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_PLUS_SL2)
                        {
                            NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2 newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                        break;
                }
            }
            else if ((typedItem.optInfo & 0x03) == 0x01)
            {
                // With uid[7] 0x04 the list is narrower than in the optInfo 0 branch. 0x00 maps to
                // MIFARE Ultralight instead of my-d, and 0x09 and 0x88 are not listed, so they
                // fall through to the null return.
                if (typedItem.uid[7] == 0x04)
                {
                    switch (tempData[0])
                    {
                        case 0x00:
                            if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                            {
                                return null;
                            }
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_ULTRALIGHT)
                            {
                                NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Ultralight(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                            break;

                        case 0x08:
                        case 0x18:
                            if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                            {
                                return null;
                            }
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_CLASSIC)
                            {
                                NortavioIscTagHandler_ISO14443_3_MIFARE_Classic newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Classic(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                            break;

                        case 0x10:
                        case 0x11:
                            if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                            {
                                return null;
                            }
                            if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_MIFARE_PLUS_SL2)
                            {
                                NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2 newTabHandler = null;
                                newTabHandler = new NortavioIscTagHandler_ISO14443_3_MIFARE_Plus_SL2(this, typedItem);
                                if (newTabHandler != null)
                                {
                                    typedItem.tagHandler = newTabHandler;
                                    return newTabHandler;
                                }
                            }
                            else
                            {
                                tagHandler.Init();
                                return tagHandler;
                            }
                            break;
                    }
                }
                else if (typedItem.uid[7] == 0x05)
                {
                    // For uid[7] 0x05, tempData is ignored. Both bits of 0x30 in uid[6] must be
                    // set: 0x3A qualifies, but 0x20 does not.
                    if ((typedItem.uid[6] & 0x30) == 0x30)
                    {
                        if (!(tagHandler is NortavioIscTagHandler_ISO14443))
                        {
                            return null;
                        }
                        // The passed handler is replaced and stored in the table item unless it
                        // already reports the my-d move type.
                        if (tagHandler.GetTagHandlerType() != (uint)NortavioIscTagHandlerType.NORTAVIO_ISC_TAGTYPE_CARD_ISO14443_3_INFINEON_MY_D_MOVE)
                        {
                            NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move newTabHandler = null;
                            newTabHandler = new NortavioIscTagHandler_ISO14443_3_Infineon_my_d_move(this, typedItem);
                            if (newTabHandler != null)
                            {
                                typedItem.tagHandler = newTabHandler;
                                return newTabHandler;
                            }
                        }
                        else
                        {
                            tagHandler.Init();
                            return tagHandler;
                        }
                    }
                    else
                    {
                        // The passed handler is returned as it is. Init is not called, its
                        // ISO14443 type is not checked, and typedItem.tagHandler is left
                        // unchanged.
                        return tagHandler;
                    }
                }
                else
                {
                    // Any uid[7] other than 0x04 or 0x05 also returns the passed handler unchanged
                    // and uninitialised, not null.
                    return tagHandler;
                }
            }


            // Reached for optInfo bits 2 or 3, and for switch values not listed in either switch.
            logger.Trace(NORTAVIO_Logger_MC.ERROR, this.GetType() + "." + MethodBase.GetCurrentMethod().Name + " Creation of TagHandler failed");
            return null;
        }

        /// <summary>
        /// Returns a list of tags currently present and processed in the table ISO14443 tag with the key as the UID of its
        /// tag and its <see cref="NortavioIscTagHandler"/> as its value in the dictionary.
        /// </summary>
        /// <returns>a list of TagHandlers</returns>
        public Dictionary<String, NortavioIscTagHandler> GetTagList()
        {
            // The one shared dictionary is cleared, refilled and returned as the same instance. A
            // dictionary obtained from an earlier call therefore changes contents on every
            // rebuild, including the rebuild inside GetTagHandler.
            mapTagHandler.Clear();
            // GetTableLength is called again on each pass of the loop condition, so the bound is
            // re-read while the rows are scanned.
            for (int Idx = 0; Idx < GetTableLength((int)LORNEBEX.FepTables.MAT_ISO_14443); Idx++)
            {
                // Rows for which GetTableItem yields null or another class are skipped.
                LORNEBEX.NortavioIsoTableItem typedItem = GetTableItem(Idx, (int)FepTables.MAT_ISO_14443) as NortavioIsoTableItem;
                if (typedItem != null)
                {
                    if (typedItem.tagHandler != null)
                    {
                        // Rows without a handler, or whose UID string is empty, are left out of
                        // the map.
                        if (typedItem.GetUid().Length > 0)
                        {
                            // Dictionary.Add throws ArgumentException when two rows report the
                            // same UID string. The map then keeps only the rows added before that
                            // point, and the exception leaves this method.
                            mapTagHandler.Add(typedItem.GetUid(), typedItem.tagHandler);
                        }
                    }
                }
            }
            return mapTagHandler;
        }

        /// <summary>
        /// Gets A TagHandler with the given UID
        /// </summary>
        /// <param name="uid">the identifier of the sought TagHandler</param>
        public NortavioIscTagHandler GetTagHandler(String uid)
        {
            // The map is rebuilt first, so the lookup reflects the table at the time of the call.
            // TryGetValue matches the UID string exactly and case-sensitively under the default
            // comparer, and throws ArgumentNullException for a null uid.
            GetTagList();
            NortavioIscTagHandler tagHandler;
            if (mapTagHandler.TryGetValue(uid, out tagHandler))
            {
                return tagHandler;
            }
            // Null means no table row with a handler and a non-empty UID had this exact string.
            return null;
        }

        /// <summary>
        /// Returns the currently selected TagHandler
        /// </summary>
        /// <returns>the currently selected TagHanlder or <code>null</code> if no tag is selected.</returns>
        public NortavioIscTagHandler GetSelectedTagHandler()
        {
            String selectedTag = null;
            // The search starts at row 0 for the row carrying the selected-tag event flag. A
            // negative index means no such row, and then no isSelected flag is changed.
            int index = FindTableIndex(0, (int)LORNEBEX.FepTables.MAT_ISO_14443, (long)TAB_ISO.EVENT_TAG_SELECTED | (long)EventMessages.NORTAVIO_TABLE_EVENT, true);
            if (index < 0)
            {
                // no selected tag
                return null;
            }
            // The selected row's UID is read as a string into selectedTag, the value each
            // handler's table item is compared against below.
            GetTableData(index, (int)LORNEBEX.FepTables.MAT_ISO_14443, (long)TAB_ISO.TAB_ISO_UID | (long)EventMessages.NORTAVIO_TABLE_EVENT, out selectedTag);
            // The map is not rebuilt here; this works on the handlers from the latest GetTagList
            // or GetTagHandler call. A tag added to the table after that call cannot be matched,
            // and null is returned. This first pass clears isSelected on every listed item.
            foreach (NortavioIscTagHandler tagHandler in mapTagHandler.Values)
            {
                if (tagHandler != null)
                {
                    tagHandler.tabItem.isSelected = false;
                }
            }
            foreach (NortavioIscTagHandler tagHandler in mapTagHandler.Values)
            {
                if (tagHandler == null)
                {
                    continue;
                }
                // String equality compares content, and the first handler whose item UID matches
                // wins.
                if (tagHandler.tabItem.GetUid() == selectedTag)
                {
                    // The flag is set on the matching handler's table item before it is returned;
                    // the other items' flags were cleared above.
                    tagHandler.tabItem.isSelected = true;
                    return tagHandler;
                }
            }
            // When nothing matches, every listed item is left with isSelected cleared, and null is
            // returned.
            return null;
        }
    }
}
