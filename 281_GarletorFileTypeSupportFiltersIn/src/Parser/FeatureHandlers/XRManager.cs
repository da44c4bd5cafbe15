/*
 * Handles cross-references. Formats are registered by Self id, and XR records are built from
 * hyperlinks whose source tags are known, keyed by start anchor id. AddXRFormat must come before
 * AddXrs, which looks the formats up. HandleXRs then rewrites a flat list of XmlParts: the parts
 * between a start anchor and its end anchor move into the XR, and the surrounding txsr is closed
 * before them and reopened after.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
    public class XRManager
    {
        /// <summary>
        /// Keyed by the format's Self id; Dictionary.Add throws if the same id is registered twice.
        /// </summary>
        private IDictionary<string, XRFormat> xrFormats = new Dictionary<string, XRFormat>();
        /// <summary>
        /// Keyed by SourceStartId; a later hyperlink with the same start id replaces the earlier
        /// one.
        /// </summary>
        private IDictionary<string, XR> xrStarts = new Dictionary<string, XR>();

        public XRManager()
        {
        }

        public void AddXRFormat(XRFormat xrFormat)
        {
            xrFormats.Add(xrFormat.Self, xrFormat);
        }

        public void OutputXRFormats(IInxParser parser)
        {
            IStructureTagProperties contextsTag = parser.PropertiesFactory.CreateStructureTagProperties("<xr-formats>");
            parser.Output.StructureTag(contextsTag);
            foreach(XRFormat xrFormat in xrFormats.Values)
            {
                xrFormat.Output(parser);
            }
            IStructureTagProperties contextsEndTag = parser.PropertiesFactory.CreateStructureTagProperties("</xr-formats>");
            parser.Output.StructureTag(contextsEndTag);
        }

        public void AddXrs(IList<Hyperlink> hyperlinkList, IDictionary<string, string> XRSources)
        {
            foreach (Hyperlink hyperlink in hyperlinkList)
            {
                string tag;
                // Hyperlinks with no source tag are skipped.
                if (!XRSources.TryGetValue(hyperlink.HyperlinkSourceId, out tag))
                {
                    continue;
                }
                XR xr = new XR();
                xr.Name = hyperlink.Name;
                string format = StringHelper.AttributeValue(tag, "xrfm", true);
                XRFormat xrFormat = Helper.TryGetValue(xrFormats, format);
                
                xr.FormatName = xrFormat.Name;
                // hsTx holds a "start:end" pair and must contain a colon. Example: "a1:a2" gives
                // SourceStartId "a1" and SourceEndId "a2".
                string [] sources = StringHelper.AttributeValue(tag, "hsTx", true).Split(new[]
                {
                    ':'
                });
                xr.SourceStartId = sources[0];
                xr.SourceEndId = sources[1];
                
                xrStarts[xr.SourceStartId] = xr;
            }
        }
		
        public IList<XmlPart> HandleXRs(IList<XmlPart> xmlParts)
        {
            if (xrStarts.Count == 0)
            {
                // With no XRs registered, the input list itself is returned unchanged.
                return xmlParts;
            }

            // A start id counts as valid only if its end anchor turns up later in the same parts.
            HashSet<string> validXrStartIds = GetValidXrIds(xmlParts);

            IList<XmlPart> result = new List<XmlPart>(xmlParts.Count);
            XR currentXr = null;
            XmlPart currentTxsr = null;
            for (int i = 0; i < xmlParts.Count; i++)
            {
                XmlPart current = xmlParts[i];
                if (current.Tag.TagID == TagsEnum.TextStyleRangeStart)
                {
                    // Remembers the latest txsr start so its text can be reused when the range is
                    // split around an XR.
                    currentTxsr = current;
                }
                if (current.Tag.TagID == TagsEnum.InstructionStart)
                {
                    string id = StringHelper.AttributeValue(current.Tag.Text, "Self", true);
                    // A new XR can begin only outside another XR and not on the last part.
                    if (currentXr == null && i < xmlParts.Count - 1)
                    {
                        if (xrStarts.ContainsKey(id))
                        {
                            string nextAnchorId = GetFirstAidId(xmlParts, i + 1);
                            // The next anchor must exist and differ from this one; otherwise no XR
                            // starts here.
                            if (nextAnchorId != null && nextAnchorId != id)
                            {
                                currentXr = xrStarts[id];
                                if (validXrStartIds.Contains(id))
                                {
                                    // Any trailing "e_" text in the result moves into the XR;
                                    // otherwise "c_" is used. The anchor stays in the result, the
                                    // outer txsr is closed, and the XR content opens with a copy
                                    // of that txsr. Example: txsr "<txsr a>" and trailing "e_x"
                                    // give "<txsr a><pcnt>e_x".
                                    string newFileStyle = DefineNewTxsrPrefix(result);
                                    result.Add(current);
                                    CloseCurrentTxsr(result);
                                    XmlPart newCurrentTxsr = new XmlPart(TagsEnum.TextStyleRangeStart, 
                                        currentTxsr.Tag.Text + "<pcnt>" + newFileStyle, 
                                        TagType.StructureTag);
                                    currentXr.AddContent(newCurrentTxsr);
                                }
                                else
                                {
                                    // No matching end was found, so the anchor is stored in the
                                    // XR. Because currentXr is cleared again, the anchor also goes
                                    // to the result below.
                                    currentXr.AddContent(current);
                                    currentXr = null;
                                }
                            }
                        }
                    }
                    else if (currentXr != null && id == currentXr.SourceEndId)
                    {
                        // The end anchor and the closing tags finish the XR content. A reopened
                        // txsr with the same style lets the following text continue in the result.
                        // The continue keeps the end anchor out of the result.
                        currentXr.AddContent(current);
                        XmlPart currentTxsrEnd = new XmlPart(TagsEnum.TextStyleRangeEnd, "</pcnt></txsr>",
                            TagType.StructureTag);
                        currentXr.AddContent(currentTxsrEnd);
                        currentXr = null;
                        OpenNewTxsr(currentTxsr.Tag.Text, result);
                        continue;
                    }
                }
                // Everything between the two anchors belongs to the XR, not the result.
                if (currentXr != null)
                {
                    currentXr.AddContent(current);
                    continue;
                }
                AddContentPrefix(current, result);
                result.Add(current);
            }
            return result;
        }

        private static void AddContentPrefix(XmlPart currentPart, IList<XmlPart> result)
        {
            // Plain text right after a content start that lacks a "c_" or "e_" start gets a "c_"
            // part first. Example: "<pcnt>" then "Hello" becomes "<pcnt>", "c_", "Hello".
            if (result.Count > 0 && result.Last().Tag.TagID == TagsEnum.ContentStart
                && currentPart.Tag.TagID == TagsEnum.None && !currentPart.Tag.Text.StartsWith("c_", StringComparison.Ordinal)
                && !currentPart.Tag.Text.StartsWith("e_", StringComparison.Ordinal))
            {
                result.Add(new XmlPart(TagsEnum.None, "c_", TagType.Text)
                    );
            }
        }
		
        private static void OpenNewTxsr(string txsrStyle, IList<XmlPart> result)
        {
            XmlPart newTxsr = new XmlPart(TagsEnum.TextStyleRangeStart, txsrStyle,
                TagType.StructureTag);
            result.Add(newTxsr);
            XmlPart newTxsrContent = new XmlPart(TagsEnum.ContentStart, "<pcnt>", TagType.StructureTag);
            result.Add(newTxsrContent);
        }
        
        private static void CloseCurrentTxsr(IList<XmlPart> result)
        {
            XmlPart newTxsrContentEnd = new XmlPart(TagsEnum.ContentEnd, "</pcnt>",
                TagType.StructureTag);
            result.Add(newTxsrContentEnd);
            XmlPart newTxsrEnd = new XmlPart(TagsEnum.TextStyleRangeEnd, "</txsr>",
                TagType.StructureTag);
            result.Add(newTxsrEnd);
        }
        
		private static string DefineNewTxsrPrefix(IList<XmlPart> result)
        {
            string newFileStyle;
            // Reads the last result part, so the result must not be empty. A trailing "e_" part is
            // removed so it moves into the XR content.
            if (result.Last().Tag.Text.StartsWith("e_", StringComparison.Ordinal))
            {
                newFileStyle = result.Last().Tag.Text;
                result.RemoveLast();
            }
            else
            {
                newFileStyle = "c_";
            }
			
            return newFileStyle;
        }

        public XR GetXR(string xrSourceStartId)
        {
            return Helper.TryGetValue(xrStarts, xrSourceStartId);
        }
		
		/// <summary>
		/// Runs a dry pass of the pairing. After a registered start, the next anchor equal to its
		/// end id marks the start valid. Example: anchors a1, x, a2 with XR a1:a2 mark a1 valid
		/// when x is not registered.
		/// </summary>
		private HashSet<string> GetValidXrIds(IList<XmlPart> parts)
		{
			HashSet<string> result = new HashSet<string>();
			XR currentXr = null;
            foreach (XmlPart part in parts)
            {
                if (part.Tag.TagID == TagsEnum.InstructionStart)
                {
                    string id = StringHelper.AttributeValue(part.Tag.Text, "Self", true);
                    if (currentXr != null && currentXr.SourceEndId == id)
                    {
                        result.Add(currentXr.SourceStartId);
                        currentXr = null;
                    }
                    else
                    {
                        XR startXr;
                        if (xrStarts.TryGetValue(id, out startXr))
                        {
                            currentXr = startXr;
                        }
                    }
                }
            }
			return result;
		}
		
        /// <summary>
        /// Returns the Self id of the first instruction start at or after serchFrom, or null if
        /// there is none.
        /// </summary>
        private string GetFirstAidId(IList<XmlPart> parts, int serchFrom)
        {
            for (int i = serchFrom; i < parts.Count; i++)
            {
                if (parts[i].Tag.TagID == TagsEnum.InstructionStart)
                    return StringHelper.AttributeValue(parts[i].Tag.Text, "Self", true);
            }
            return null;
        }
    }
}
