using System;
using System.Globalization;
using System.Text;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Directories;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
	/// <summary>
	/// Collects the raw content of one cross-reference and outputs it as a single placeholder whose
	/// source is that raw content.
	/// </summary>
	public class XR
	{
		/// <summary>
		/// Gets or sets name of the cross-reference.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets name of the applied cross-reference format.
		/// </summary>
		public string FormatName { get; set; }

		/// <summary>
		/// Gets or sets Id of the cross-reference source start tag.
		/// </summary>
		public string SourceStartId { get; set; }

		/// <summary>
		/// Gets or sets Id of the cross-reference source end tag.
		/// </summary>
		public string SourceEndId { get; set; }

		private StringBuilder allContent = new StringBuilder();

		private StringBuilder textContent = new StringBuilder();

		public XR()
		{
		}

		public void AddContent(XmlPart part)
		{
			this.allContent.Append(part.Tag.Text);
			// Parts starting with "e_" are left out of the display text, but all parts are still
			// kept in allContent so the full source round-trips.
			if (part.Type == TagType.Text && !part.Tag.Text.StartsWith("e_",
				StringComparison.Ordinal))
			{
				this.textContent.Append(part.Tag.Text);
			}
		}

		public void OutputReference(IInxParser parser, Reference reference)
		{
			// Display strings are shortened (text 40, format 50, name 25 characters) to keep
			// placeholder content and display text short.
			string text = this.textContent.ToString().ShortenString(40).XmlTagsToText(false);
			string format = this.FormatName.ShortenString(50).XmlTagsToText(true);

			string placeholder = string.Format(CultureInfo.InvariantCulture,
				"<xr name=\"{0}\" type=\"{1}\" text=\"{2}\">",
				this.Name.ShortenString(25).SepToUnderscore(), format, text);

			IPlaceholderTagProperties ipt = parser.PropertiesFactory.CreatePlaceholderTagProperties(placeholder);
			// An empty reference text falls back to the format name, so the placeholder always has
			// something to display.
			ipt.DisplayText = string.IsNullOrEmpty(text) ? format : text;
			ipt.SetSource(this.allContent.ToString());
			ipt.SegmentationHint = SegmentationHint.IncludeWithText;

			parser.Output.InlinePlaceholderTag(ipt, false, false);
		}
	}
}
