using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure
{
	/// <summary>
	/// Suite of extensions methods for suppose extensibility of the IParagraphUnit type
	/// </summary>
	internal static class WordParagraphUnitExtensions
	{
		/// <summary>
		/// Determines if IParagraphUnit really has semnatically the type of paragraph unit with main SDT(ContentControl) tag
		/// </summary>
		/// <param name="paragraphUnit">Instance of IParagraphUnit to check if it contains the necessary info(Context on cloned SDT main tag)</param>
		/// <returns>true, if the IParagraphUnit contains all the elements of main SDT(ContentControl) tag, false - otherwise</returns>
		public static bool IsContentControlMainParagraphUnit(this IParagraphUnit paragraphUnit)
		{
			// A paragraph counts as the main content control unit only if it carries a start or
			// locked marker and none of the illustration or default text markers.
			var defaultContext = paragraphUnit.DefaultContext();

			return (defaultContext.MetaDataContainsKey("StartsAt") || defaultContext.MetaDataContainsKey("LockedContentControlParagraph")) &&
				!defaultContext.MetaDataContainsKey("IllustrationParagraph") &&
				!defaultContext.MetaDataContainsKey("NewIllustrationParagraph") &&
				!defaultContext.MetaDataContainsKey("DefaultTextParagraph");
		}

		/// <summary>
		/// True for paragraphs inside a field content block or an illustration; either marker alone
		/// is enough.
		/// </summary>
		public static bool IsInsideIllustrationOrField(this IParagraphUnit paragraphUnit)
		{
			var context = paragraphUnit.DefaultContext();

			return (context.MetaDataContainsKey("IsInsideFieldSdtBlock") || context.MetaDataContainsKey("IllustrationParagraph"));
		}

		public static bool IsInsideNewIllustration(this IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.DefaultContextContainsMetadata("NewIllustrationParagraph");
		}

		/// <summary>
		/// True for locked content control paragraphs and for those built only to hold a
		/// placeholder.
		/// </summary>
		public static bool IsPlaceholderOrLocked(this IParagraphUnit paragraphUnit)
		{
			var context = paragraphUnit.DefaultContext();

			return context.MetaDataContainsKey("LockedContentControlParagraph") ||
			context.MetaDataContainsKey("ContentControlParagraphForPlaceholder"); 				
		}

		/// <summary>
		/// Only placeholders marked as new illustration paragraphs are returned; an empty list
		/// means the unit holds none.
		/// </summary>
		public static System.Collections.Generic.List<IPlaceholderTag> GetIllustrationPlaceholders(this IParagraphUnit fallbackParagraphUnit)
		{
			return fallbackParagraphUnit.Source.AllSubItems.OfType<IPlaceholderTag>()
				.Where(p => p.Properties.MetaDataContainsKey("NewIllustrationParagraph"))
				.ToList();
		}
	}
}
