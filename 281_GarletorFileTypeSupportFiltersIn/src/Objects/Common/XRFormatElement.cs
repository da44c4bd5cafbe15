/*
 * Wraps a single "<xBBk" cross-reference format element and renders it according to its Type
 * attribute. Content-type elements become literal text. Every other type becomes an "<xr-format"
 * placeholder that carries the original tag as its source. CharacterStyleId reads the crst
 * attribute, and XRFormat uses it to decide where cf tags open and close. The writer overload
 * emits the stored tag verbatim.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	public class XRFormatElement
	{
		#region members

		/// <summary>
		/// Source structure object.
		/// B8Background List Item/xCb8?Type=bbpt/B8Background List Item.
		/// Source xml content (xBBk tags).
		/// </summary>
		private string sourceContent;

		/// <summary>
		/// Text representation of type value.
		/// </summary>
		private static readonly IDictionary<string, string> xrFormatTypes = new Dictionary<string, string>()
		{
			{ "bbpn", "Page Number" },
			{ "bpgn", "Paragraph Number" },
			{ "bbpt", "Paragraph Text" },
			{ "bbbn", "Text Anchor Name" },
			{ "bbcn", "Chapter Number" },
			{ "bbfn", "File Name" }
		};

		/// <summary>
		/// These two types are handled outside the xrFormatTypes lookup: full paragraph goes
		/// through GetFullParagraphTypeName, and content goes through OutputText.
		/// </summary>
		private const string FullParagraphType = "bbfp";
		private const string ContentType = "bbcs";

		private const string FullParagraphTypeName = "Full Paragraph";
		private const string PartialParagraphTypeName = "Partial Paragraph";
		private const string UnknownTypeName = "unknown";

		#endregion

		#region properties

		/// <summary>
		/// Id of the applied character style.
		/// </summary>
		public string CharacterStyleId
		{
			get
			{
				string formatId = StringHelper.AttributeValue(this.sourceContent, "crst", true);
				// The value "n" maps to null, which XRFormat.Output treats as no character style,
				// so no cf tag is opened for the element.
				return (formatId == "n") ? null : formatId;
			}
		}

		#endregion

		#region constructors

		/// <summary>
		/// Initializes new instance of XRFormatElement class.
		/// </summary>
		public XRFormatElement(string tagContent)
		{
			tagContent.CheckArgumentNotNull("tagContent");
			// Null is rejected first, then anything that is not an xBBk tag. The content is then
			// stored as-is for every later call.
			if (!tagContent.StartsWith("<xBBk", StringComparison.Ordinal))
			{
				throw new ArgumentException(
					"Invalid tag content of the cross-reference format element.", "tagContent");
			}

			this.sourceContent = tagContent;
		}

		#endregion

		#region methods

		public void Output(IInxParser parser)
		{
			string type = StringHelper.AttributeValue(this.sourceContent, "Type", true);
			if (type == ContentType)
			{
				this.OutputText(parser);
				return;
			}

			//output placeholder
			this.OutputPlaceholder(parser, type);
		}

		public void Output(IInxWriter writer)
		{
			writer.Write(this.sourceContent);
		}

		private void OutputText(IInxParser parser)
		{
			//extract text
			string text = StringHelper.AttributeValue(this.sourceContent, "CtTx", true);

			const string lineSeparator = "^h";
			const char endNestedStyle = '\u0003';
			var result = text.Replace(lineSeparator, endNestedStyle.ToString());
			foreach (SimpleObject so in result.ProcessInlineAids())
			{
				so.Output(parser);
			}
		}

		private void OutputPlaceholder(IInxParser parser, string type)
		{
			string typeName;
			string additionalAttr = string.Empty;
			// A full-paragraph type may be reported as either Full or Partial Paragraph. Any type
			// not found in the dictionary, including a missing Type, falls back to "unknown".
			if (type == FullParagraphType)
			{
				typeName = this.GetFullParagraphTypeName(ref additionalAttr);
			}
			else if (!xrFormatTypes.TryGetValue(type, out typeName))
			{
				typeName = UnknownTypeName;
			}

			string result = string.Format(
				CultureInfo.InvariantCulture, "{0} type=\"{1}\"{2}>", "<xr-format",
				typeName, additionalAttr);
			IPlaceholderTagProperties cpt = parser.PropertiesFactory.CreatePlaceholderTagProperties(result);
			cpt.SegmentationHint = SegmentationHint.IncludeWithText;
			cpt.DisplayText = typeName;
			// The original xBBk content is attached as the placeholder's source, so the
			// placeholder keeps the full tag and not just the type name.
			cpt.SetSource(this.sourceContent);

			parser.Output.InlinePlaceholderTag(cpt, true, false);
		}

		private string GetFullParagraphTypeName(ref string additionalAttributes)
		{
			string delimiter = StringHelper.AttributeValue(this.sourceContent, "Dlmt", true);
			// With no delimiter, no extra attributes are added and additionalAttributes keeps the
			// caller's empty string.
			if (string.IsNullOrEmpty(delimiter))
			{
				return FullParagraphTypeName;
			}

			// Only "t" counts as true; any other value, or a missing attribute, gives "false". For
			// example, Dlmt="." with IncD="t" yields type="Partial Paragraph" delimiter="."
			// include-delimiter="true".
			string includeDelimiter = StringHelper.AttributeValue(
				this.sourceContent, "IncD", true) == "t" ? "true" : "false";
			additionalAttributes = string.Format(
				CultureInfo.InvariantCulture, " delimiter=\"{0}\" {1}=\"{2}\"",
				delimiter, "include-delimiter", includeDelimiter);
			return PartialParagraphTypeName;
		}

		#endregion
	}
}
