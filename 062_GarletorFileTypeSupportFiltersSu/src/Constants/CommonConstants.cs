/*
 * String constants shared across the subtitle filter: metadata key names, generator identifiers,
 * and quote style identifiers with their descriptions.
 */
namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
	static class CommonConstants
	{
		/// <summary>
		/// Carriage return followed by line feed.
		/// </summary>
		public const string CrLf = "\r\n";
		/// <summary>
		/// Only this key carries the "Subtitles." prefix; none of the other metadata keys here has
		/// one.
		/// </summary>
		public const string DependencyFileId = "Subtitles.DependencyFileId";
		public const string LineBreakTypeMetadataKey = "LineBreakType";
		public const string HasUtf8BomMetadataKey = "HasUtf8Bom";
		public const string ParagraphStartsAtMetaKey = "StartsAt";
		public const string TimeStampMetadataKey = "timeStamp";
		/// <summary>
		/// The start and end keys and their Original counterparts are four distinct strings, so
		/// each can be looked up on its own.
		/// </summary>
		public const string TimeStampStartMetadataKey = "timeStampStart";
		public const string TimeStampEndMetadataKey = "timeStampEnd";
		public const string TimeStampOriginalStartMetadataKey = "timeStampOriginalStart";
		public const string TimeStampOriginalEndMetadataKey = "timeStampOriginalEnd";
		public const string MergedParagraphOriginSystem = "MergedParagraph";
		public const string GeneratorIdForBcmBasedPreview        = "BcmBasedPreview";
		public const string GeneratorIdForBcmBasedNodeTreePreview = "BcmBasedNodeTreePreview";
		public const string InternalPreviewGeneratorId           = "InternalPreview";
		public const string InternalSideBySidePreviewGeneratorId = "InternalSideBySidePreview";
		public const string InternalNodeTreePreviewGeneratorId   = "InternalNodeTreePreview";

		/// <summary>
		/// Each quote identifier has a description constant below that matches it by name.
		/// </summary>
		public const string GermanQuotes            = "GermanQuotes";
		public const string EnglishStraightQuotes	= "EnglishStraightQuotes";
		public const string FrenchQuotes			= "FrenchQuotes";
		public const string FrenchQuotesQuickTagDescription = "Apply French quotes";
		public const string GermanQuotesQuickTagDescription = "Apply German quotes";
		public const string EnglishStraightQuotesQuickTagDescription = "Apply English straight quotes";
	}
}
