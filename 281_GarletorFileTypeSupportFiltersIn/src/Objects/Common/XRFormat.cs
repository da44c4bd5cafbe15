/*
 * Turns a stored cross-reference format into parser output and back into writer output. A format
 * is built either from source tag content or from a writer part whose content starts with
 * "<xr-format", and it then receives one XRFormatElement per AddFormatElement call. Output emits a
 * structure tag, switches the context to one that describes the format, and then outputs each
 * element in order. Around runs of elements it wraps cf start and end tags whenever the character
 * style changes. OutputElements writes the elements' source content back unchanged.
 */
using System;
using System.Collections.Generic;
using sx = Garletor.FileTypeSupport.Filters.Inx.Common.StringHelper;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Common;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	public class XRFormat
	{
		#region consts

		/// <summary>
		/// Metadata key that SetXRFormatStyle sets on every cf start and end tag emitted by Output;
		/// its value is the character style id, not the resolved style name.
		/// </summary>
		public const string XrFormatStyleName = "xr-style-name";

		#endregion

		#region data

		/// <summary>
		/// Gets id of the cross-reference format object.
		/// </summary>
		public string Self { get; private set; }

		/// <summary>
		/// Gets name of the cross-reference format object.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Elements stay in the order AddFormatElement received them, and both Output and
		/// OutputElements walk them in that order.
		/// </summary>
		public IList<XRFormatElement> formatElements = new List<XRFormatElement>();

		#endregion

		#region constructors

		public XRFormat(string tagContent)
		{
			this.Self = sx.AttributeValue(tagContent, "Self", true);
			this.Name = sx.AttributeValue(tagContent, "pnam", true);
		}

		/// <summary>
		/// Only the id attribute is read here, so Name stays unset on a format built from a writer
		/// part.
		/// </summary>
		public XRFormat(WriterPart xrFormatPart)
		{
			// The check is ordinal and case-sensitive, so any other structure tag is rejected with
			// an ArgumentException.
			if (!xrFormatPart.TagContent.StartsWith("<xr-format", StringComparison.Ordinal))
			{
				throw new ArgumentException("Invalid xr-format structure tag. TagContent: "
					+ xrFormatPart.TagContent, "xrFormatPart");
			}

			this.Self = sx.AttributeValue(xrFormatPart.TagContent, "id", true);
		}

		#endregion

		#region methods

		public void AddFormatElement(string elementContent)
		{
			XRFormatElement xrfe = new XRFormatElement(elementContent);
			this.formatElements.Add(xrfe);
		}

		public void Output(IInxParser parser)
		{
			//output xr-format tag
			string content = string.Format(
				CultureInfo.InvariantCulture, "{0} id=\"{1}\">", "<xr-format", this.Self);
			IStructureTagProperties sproperties = parser.PropertiesFactory.CreateStructureTagProperties(content);
			parser.Output.StructureTag(sproperties);

			IContextInfo ic = parser.PropertiesFactory.CreateContextInfo("garletor:x-ref-content");
			ic.Description = string.Format(CultureInfo.InvariantCulture, "Format of the '{0}' cross-reference type.",
				this.Name.SepToUnderscore().XmlTagsToText(false));

			//set context
			IContextProperties propsContext = parser.PropertiesFactory.CreateContextProperties();
			// The context is changed before any element is output, so every inline tag that
			// follows falls under this format's description.
			propsContext.Contexts.Add(ic);
			parser.Output.ChangeContext(propsContext);

			//output context info
			string prevCharStyle = null;
			// Tags are emitted only when the style id changes between neighbours. For styles A, A,
			// null, B the output is open A, e1, e2, close A, e3, open B, e4, and then the final
			// close B after the loop.
			foreach (XRFormatElement xrfe in this.formatElements)
			{
				string charStyle = xrfe.CharacterStyleId;
				//check if style changed
				if (charStyle != prevCharStyle)
				{
					//turn off char format
					if (prevCharStyle != null)
					{
						IEndTagProperties cepT = parser.PropertiesFactory.CreateEndTagProperties("</cf>");
						cepT.DisplayText = "cf";
                        this.SetXRFormatStyle(cepT, prevCharStyle);
						parser.Output.InlineEndTag(cepT, false);
					}
					//turn character formatting on
					if (charStyle != null)
					{
						//get style name
						string charStyleName = parser.StyleManager.GetStyleName(charStyle);
						charStyleName = charStyleName.SepToUnderscore();
						string csContent = string.Format(
							CultureInfo.InvariantCulture, "{0} style-name=\"{1}\">",
							"<cf", charStyleName);
						IStartTagProperties coStP = parser.PropertiesFactory.CreateStartTagProperties(csContent);
						coStP.SegmentationHint = SegmentationHint.IncludeWithText;
						coStP.DisplayText = "cf";
                        this.SetXRFormatStyle(coStP, charStyle);
						parser.Output.InlineStartTag(coStP, false);
					}
				}
				xrfe.Output(parser);
				prevCharStyle = charStyle;
			}
			// This closes the style still open after the last element, so every cf start has a
			// matching end.
			if (prevCharStyle != null)
			{
				IEndTagProperties cepT = parser.PropertiesFactory.CreateEndTagProperties("</cf>");
				cepT.DisplayText = "cf";
                this.SetXRFormatStyle(cepT, prevCharStyle);
				parser.Output.InlineEndTag(cepT, false);
			}
		}

		public void OutputElements(IInxWriter writer)
		{
			foreach (XRFormatElement xrfe in this.formatElements)
			{
				xrfe.Output(writer);
			}
		}

        private void SetXRFormatStyle(IAbstractBasicTagProperties cfTag, string styleName)
        {
            // A null style is stored as an empty string rather than left out.
            cfTag.SetMetaData(XrFormatStyleName, styleName ?? "");
        }

		#endregion
	}
}
