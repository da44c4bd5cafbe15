#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Framework.BilingualApi;

#endregion

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
	/// <summary>
	/// Represents a class containing the information for Illustration of Shape or VML type located in Word document
	/// </summary>
	class IllustrationData : IllustrationBase
	{
		/// <summary>
		/// Entity position in document
		/// </summary>
		public int StartEntityPosition { get; set; }

		/// <summary>
		/// Entity position in document
		/// </summary>
		public int EndEntityPosition { get; set; }

		/// <summary>
		/// Instructs processor to exclude the illustration from translatable content
		/// </summary>
		public bool ShouldNotProcessContent { get; set; }

		/// <summary>
		/// Flag to signal that the end tag was processed
		/// </summary>
		public bool EndTagWasProcessed
		{
			// 0 is taken as not processed, so an end tag at position 0 would read as missing.
			get { return EndEntityPosition > 0; }
		}

		/// <summary>
		/// Flag to signal that the placeholder was created
		/// </summary>
		public bool PlaceholderWasCreated
		{
			// Set once a placeholder is assigned; clearing Placehoder makes this false again.
			get { return Placehoder != null; }
		}
			
		/// <summary>
		/// Placeholder created for the illustration
		/// </summary>
		public IPlaceholderTag Placehoder { get; set; }

		public SignatureLineProperty SignatureLineData { get; set; }

		public IllustrationPosition Position { get; set; }

		public List<IllustrationData> Children { get; set;}

		public List<IParagraphUnit> IllustrationParagraphs { get; set; }			
		
		public bool ContainsSignatureLine
		{
			get { return SignatureLineData != null; }
		}					

		/// <summary>
		/// The lists start empty so collecting paragraphs never meets null unless a caller sets
		/// them to null.
		/// </summary>
		public IllustrationData()
		{
			Position = new IllustrationPosition();
			IllustrationParagraphs = new List<IParagraphUnit>();
			Children = new List<IllustrationData>();
		}

		/// <summary>
		/// Returns this illustration's paragraphs first, then each child's in depth-first order.
		/// </summary>
		public List<IParagraphUnit> CollectParagaphUnits()
		{
			var paragraphs = new List<IParagraphUnit>();
			CollectParagaphUnits(this, paragraphs);

			return paragraphs;
		}

		private void CollectParagaphUnits(IllustrationData illustrationData, List<IParagraphUnit> paragraphs)
		{
			paragraphs.AddRange(illustrationData.IllustrationParagraphs);

			// Leaf illustrations end the recursion here.
			if (!illustrationData.Children.Any())
			{				
				return;
			}

			foreach (var childIllustrationData in illustrationData.Children)
			{
				CollectParagaphUnits(childIllustrationData, paragraphs);
			}
			
		}		
	}
}
