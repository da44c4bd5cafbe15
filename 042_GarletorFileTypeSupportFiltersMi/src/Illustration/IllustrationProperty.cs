#region Using Directives

using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// Represents a property describing the illustration metadata - it can be used to store informations from OpenXml 
	/// for single illustration
	/// </summary>
	internal class IllustrationProperty
	{
		/// <summary>
		/// Nullable, so a type that was never read stays distinct from any enum value.
		/// </summary>
		public IllustrationType? IllustrationType { get; set; }

		public string Id { get; set; }

		public string FallbackId { get; set; }

		public IDictionary<string, string> HyperlinkMetadata { get; set; }

		/// <summary>
		/// If the illustration is linked in hyperlink usually the hyperlink metadata will be found here, cached 
		/// in order to prevent closing on same illustration.
		/// </summary>
		public OldIllustrationHyperlinkInfo HyperlinkInfoOnOldIllustration { get; set; }

		public string Name { get; set; }

		public string Title { get; set; }

		public string Description { get; set; }

		public string Alt { get; set; }

		public IllustrationPosition Position { get; set; }

		public string ParentId { get; set; }

		public string ModelId { get; set; }

		public Guid LinkedParagraphUnitId { get; set; }

		public List<Guid> IllustrationParagraphIds { get; set; }

		public string InnerIllustrationFoundMetadata { get; set; }

		/// <summary>
		/// Only the old hyperlink info is created up front; the metadata dictionary, position and
		/// paragraph id list stay null until set.
		/// </summary>
		public IllustrationProperty()
		{
			HyperlinkInfoOnOldIllustration = new OldIllustrationHyperlinkInfo();
		}			
	}
}
