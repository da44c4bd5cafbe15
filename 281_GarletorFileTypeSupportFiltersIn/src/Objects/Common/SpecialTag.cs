/*
 * Emits a named tag around content that is delimited by a start reference and an end reference, or
 * a single auto tag. In OutputReference, the start reference (when nothing is pending) checks
 * whether a following Reference has endTag as its Self. If so, it emits a paired start tag;
 * otherwise it emits a tag-start placeholder. While a start is pending, the next reference of any
 * kind closes it in the matching form, chosen by the shared isInOneTextBlock field. OutputAutotag
 * writes its placeholder only once per instance.
 */
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	class SpecialTag
	{
		#region Properties
		public bool IsAutoTag { get; private set; }
		#endregion
		private string pairId;
		private string shortName;
		private bool isProcessed;
		private bool isInOneTextBlock;
		private string startTag;
		private string endTag;
		private bool isStartOutputed;

		public SpecialTag(string name)
		{
			// The shortened name, with "~sep~" replaced by "_", is used as both the tag name and
			// its display text.
			shortName = StringHelper.ShortenString(name, 25).Replace("~sep~", "_");
			IsAutoTag = true;
		}

		public SpecialTag(string name, string tagStart, string tagEnd)
		{
			shortName = StringHelper.ShortenString(name, 25).Replace("~sep~", "_");
			endTag = tagEnd;
			startTag = tagStart;
			IsAutoTag = false;
		}

		internal void OutputReference(IInxParser parser, Reference reference)
		{
			if (reference.Self == startTag && !isStartOutputed)
			{
				isInOneTextBlock = reference.GetNextObjects<Reference>().Any(r => r.Self == endTag);
				OutputStartTag(parser, reference);
				isStartOutputed = true;
				return;
			}
			// Any reference arriving while a start is pending closes it; Self is not compared with
			// endTag.
			if (isStartOutputed)
			{
				OutputEndTag(parser, reference);
				isStartOutputed = false;
			}
		}

		internal void OutputAutotag(IInxParser parser)
		{
			if (!isProcessed)
			{
				isProcessed = true;
				string tagStart = string.Format(CultureInfo.InvariantCulture, "<tag name=\"{0}\">",
					shortName);
				IPlaceholderTagProperties startAutoTag =
					parser.PropertiesFactory.CreatePlaceholderTagProperties(tagStart);
				startAutoTag.DisplayText = shortName;
				startAutoTag.SetMetaData("auto_tag", "true");
				parser.Output.InlinePlaceholderTag(startAutoTag, true, false);
			}
		}

		private void OutputStartTag(IInxParser parser, Reference reference)
		{
			if (isInOneTextBlock)
			{
				string tagStart = string.Format(CultureInfo.InvariantCulture, "<tag name=\"{0}\">",
					shortName);
				IStartTagProperties startTag =
					parser.PropertiesFactory.CreateStartTagProperties(tagStart);
				startTag.DisplayText = shortName;
				Helper.SetSource(startTag, reference.SourceContent);
				parser.Output.InlineStartTag(startTag, false);
			}
			else
			{
				// Only the placeholder form gets a pair id, which OutputEndTag's placeholder
				// branch reuses to link tag-start with tag-end.
				pairId = parser.Output.NextPairId();
				string openTag = string.Format(CultureInfo.InvariantCulture, "<tag-start name=\"{0}\">",
					shortName);
				IPlaceholderTagProperties startTag =
					parser.PropertiesFactory.CreatePlaceholderTagProperties(openTag);
				startTag.DisplayText = shortName;
				Helper.SetSource(startTag, reference.SourceContent);
				Helper.SetStartTagId(startTag, pairId);
				parser.Output.InlinePlaceholderTag(startTag, false, false);
			}
		}

		private void OutputEndTag(IInxParser parser, Reference reference)
		{
			if (isInOneTextBlock)
			{
				IEndTagProperties endTag = parser.PropertiesFactory.CreateEndTagProperties("</tag>");
				endTag.DisplayText = shortName;
				Helper.SetSource(endTag, reference.SourceContent);
				parser.Output.InlineEndTag(endTag, false);
			}
			else
			{
				string openTag = string.Format(CultureInfo.InvariantCulture, "<tag-end name=\"{0}\">",
					shortName);
				IPlaceholderTagProperties endTag =
					parser.PropertiesFactory.CreatePlaceholderTagProperties(openTag);
				endTag.DisplayText = shortName;
				Helper.SetSource(endTag, reference.SourceContent);
				Helper.SetEndTagId(endTag, pairId);
				parser.Output.InlinePlaceholderTag(endTag, false, false);
			}
		}
	}
}
