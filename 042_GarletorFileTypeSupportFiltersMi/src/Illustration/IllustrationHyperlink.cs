#region Using Directives

using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// Represents properties needed for "WordProcessingML" '&lt;a&gt;' element(html)
	/// </summary>
	class IllustrationHyperlink
	{
		/// <summary>
		/// Hyperlink target
		/// </summary>
		public string RelationId { get; set; }

		/// <summary>
		/// Hyperlink screen tip
		/// </summary>
		public string Tooltip { get; set; }

		/// <summary>
		/// Relationship file name
		/// </summary>
		public string RelationFileName { get; set; }

		/// <summary>
		/// Uri - found on "WordProcessingML" elements
		/// </summary>
		public string Uri { get; set; }

		/// <summary>
		/// Entity position in story
		/// </summary>
		public int EntityPosition { get; set; }

		/// <summary>
		/// If link was found in SDT, paragraphUnits will contain only units for SDT
		/// </summary>
		public List<IParagraphUnit> ParagraphUnits { get; set; }

		/// <summary>
		/// Hyper link or bookmark attribute to be processed
		/// </summary>
		public string Href { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// Only the tooltip, URI, href and title count; a relation id or position alone does not
		/// make the link count as having data.
		/// </summary>
		public bool HasData
		{
			get
			{
				return !String.IsNullOrEmpty(Tooltip) ||
					   !String.IsNullOrEmpty(Uri) ||
					   !String.IsNullOrEmpty(Href) ||
					   !string.IsNullOrEmpty(Title);
			}
		}

		/// <summary>
		/// Starts with an empty list so callers can add SDT units without a null check.
		/// </summary>
		public IllustrationHyperlink()
		{
			ParagraphUnits = new List<IParagraphUnit>();
		}
	}
}
