#region Using Directives

using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// Represents html "alt" attribute found on "WordProcessingML" elements
	/// </summary>
	class IllustrationAlternativeText
	{
		/// <summary>
		/// Title as found on "WordProcessingML" elements
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// Description as found on "WordProcessingML" elements
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Html alt text as found on "WordProcessingML" elements, and prepared for html
		/// </summary>
		public string AltText { get; set; }

		/// <summary>
		/// Entity position in story
		/// Entity position will be computed only when needed to be performed (ex : when using fallback strategy for placeholder)
		/// </summary>
		public int EntityPosition { get; set; }

		/// <summary>
		/// Created empty in the constructor and has a private setter, so it is never null.
		/// </summary>
		public List<IParagraphUnit> ParagraphUnits { get; private set; }

		public IllustrationAlternativeText()
		{
			ParagraphUnits = new List<IParagraphUnit>();
		}	

		public bool HasData
		{
			get
			{				
				// Position 1 or more counts as data on its own; 0, the default, means no position
				// was computed.
				return !String.IsNullOrEmpty(AltText) ||
					   !String.IsNullOrEmpty(Title) ||
					   !String.IsNullOrEmpty(Description) ||
					   EntityPosition > 0;
			}
		}
	}
}
