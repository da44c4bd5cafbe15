/*
 * Classifies tag properties by which metadata keys they carry and, for some kinds, by their
 * display text. GetTagType reports the display text as the tag type only when at least one of
 * these checks matches.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Extensions
{
	internal static class AbstractTagPropertiesExtensions
	{
		public static bool IsAutoLink(this IAbstractTagProperties properties)
		{
			return properties.MetaDataContainsKey("Is Autolink");
		}

		public static bool IsHardLineBreakAsInline(this IAbstractTagProperties properties)
		{
			// The literal "\\n" is a backslash followed by n, not a newline character, and the
			// metadata key must also be present.
			return properties.DisplayText == "\\n" && properties.MetaDataContainsKey("LineBreakIsBackslash");
		}

		public static bool IsImageLink(this IAbstractTagProperties properties)
		{
			return properties.DisplayText == "image" &&
			       properties.MetaDataContainsKey("ReferenceLinkLine") &&
			       properties.MetaDataContainsKey("IsShortcut");
		}

		public static bool IsLinkInline(this IAbstractTagProperties properties)
		{
			return properties.MetaDataContainsKey("IsLinkInline");
		}

		/// <summary>
		/// Any tag pair also satisfies IsInlinePlaceholder, so a caller that must tell them apart
		/// has to test this first.
		/// </summary>
		public static bool IsInlineTagPair(this IAbstractTagProperties properties)
		{
			return properties.MetaDataContainsKey("IndexInParent") &&
			       properties.MetaDataContainsKey("EndTagIndex");
		}

		public static bool IsInlinePlaceholder(this IAbstractTagProperties properties)
		{
			return properties.MetaDataContainsKey("IndexInParent");
		}

        public static bool IsLinkReferencePlaceholder(this IAbstractTagProperties properties)
        {
            return properties.MetaDataContainsKey("Is link reference placeholder");
        }

        /// <summary>
        /// An unrecognised tag gives an empty string; for example, a tag with only "IndexInParent"
        /// and display text "b" gives "b".
        /// </summary>
        public static string GetTagType(this IAbstractTagProperties properties)
		{
			return !properties.IsSupportedTag() ? string.Empty : properties.DisplayText;
		}

		private static bool IsSupportedTag(this IAbstractTagProperties properties)
		{
			return properties.IsAutoLink()
			       || properties.IsHardLineBreakAsInline()
			       || properties.IsLinkReferencePlaceholder()
			       || properties.IsImageLink()
			       || properties.IsLinkInline()
			       || properties.IsInlineTagPair()
			       || properties.IsInlinePlaceholder();
		}
	}
}
