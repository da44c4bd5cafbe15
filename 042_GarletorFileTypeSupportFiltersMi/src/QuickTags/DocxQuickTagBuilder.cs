/*
 * Supplies the Word-specific quick tags: formatting pairs whose start tag is a "cf" element filled
 * from WordFormattingConstants.AcceptedFormattingTypes, two hyphen placeholders, three
 * quotation-mark text pairs and a sort-order pair. The constructor stores a metadata repository
 * that SetQuickTagFormattingMetadata reads later, keyed by each quick tag's command id.
 * GetTagWithCommandId rebuilds the quick tags through the base BuildQuickTags and hands back a
 * clone of the first markup item of the matching tag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.QuickTags
{
	/// <summary>
	/// Derives from QuickTagBuilder, supplying the Word tag list through CustomQuickTags and a
	/// per-tag metadata hook.
	/// </summary>
	internal class DocxQuickTagBuilder : QuickTagBuilder
	{
		/// <summary>
		/// Display name shared by every "cf" pair, so they all show the same label whatever
		/// property they set.
		/// </summary>
		private const string ContentFormattingDisplayName = "cf";

		/// <summary>
		/// The {0} slot takes the already formatted attribute text, which starts with its own
		/// space, e.g. " Subscript=False" gives "&lt;cf Subscript=False&gt;".
		/// </summary>
		private const string ContentFormattingStartTag = "<cf{0}>";

		private const string ContentFormattingEndTag = "</cf>";

		/// <summary>
		/// Looked up by command id when tag metadata is set; it must be non-null because it is
		/// dereferenced without a check.
		/// </summary>
		private readonly QuickTagMetadataRepository _quickTagMetadataRepository;

		protected override IEnumerable<IQuickTag> CustomQuickTags
		{
			get
			{
				// Each read of the property builds a new list with new tag objects, so nothing is
				// shared between calls.
				List<IQuickTag> list = new List<IQuickTag>();
				// The attribute value is bool.TrueString, "True", placed into the attribute
				// template for the property; bold, italic and underline follow the same pattern
				// with default ids.
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.Bold, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Bold.Name], bool.TrueString)), ContentFormattingEndTag, ContentFormattingDisplayName));
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.Italic, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Italic.Name], bool.TrueString)), ContentFormattingEndTag, ContentFormattingDisplayName));
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.Underline, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Underline.Name], bool.TrueString)), ContentFormattingEndTag, ContentFormattingDisplayName));
				// Strikethrough has no default id, so it uses its own command id, resource
				// strings, icon and an explicit Strikethrough(true) formatting item; its attribute
				// value is "single" rather than "True".
				list.Add(CreateTagPair("Documents.Strike", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Strikethrough.Name], "single")), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.StrikethroughQuickTagName, CommonStrings.StrikethroughQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagStrike.ico", formatting: CreateFormatting(new Strikethrough(true))));
				// The value is the enum member's name, "Subscript" here and "Superscript" on the
				// next line, both under the TextPosition attribute key.
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.Subscript, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[TextPosition.Name], Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Subscript)), ContentFormattingEndTag, ContentFormattingDisplayName));
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.Superscript, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[TextPosition.Name], Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Superscript)), ContentFormattingEndTag, ContentFormattingDisplayName));
				// Small caps is looked up by the literal key "smallCaps", since no framework
				// formatting type supplies the name.
				list.Add(CreateDefaultTagPair(QuickTagDefaultId.SmallCaps, string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes["smallCaps"], bool.TrueString)), ContentFormattingEndTag, ContentFormattingDisplayName));
				// Cast ids 11 and 12 are passed straight through as default ids for the two hyphen
				// placeholders. The display text is the visible hyphen character; they are not
				// shown on the toolbar.
				list.Add(CreateDefaultPlaceholder((QuickTagDefaultId)11, "<char name=\"nonbreakhyphen\"/>", "‑", displayOnToolBar: false));
				list.Add(CreateDefaultPlaceholder((QuickTagDefaultId)12, "<char name=\"softbreakhyphen\"/>", "¬", displayOnToolBar: false));
				// The "No" pairs repeat the positive markup with bool.FalseString, "False", and
				// carry a formatting item built with false so the property is switched off.
				list.Add(CreateTagPair("Documents.NoBold", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Bold.Name], bool.FalseString)), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoBoldQuickTagName, CommonStrings.NoBoldQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoBold.ico", formatting: CreateFormatting(new Bold(false))));
				list.Add(CreateTagPair("Documents.NoItalic", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Italic.Name], bool.FalseString)), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoItalicQuickTagName, CommonStrings.NoItalicQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoItalic.ico", formatting: CreateFormatting(new Italic(false))));
				list.Add(CreateTagPair("Documents.NoUnderlining", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Underline.Name], bool.FalseString)), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoUnderlineQuickTagName, CommonStrings.NoUnderlineQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoUnderline.ico", formatting: CreateFormatting(new Underline(false))));
				list.Add(CreateTagPair("Documents.NoStrike", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[Strikethrough.Name], bool.FalseString)), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoStrikethroughQuickTagName, CommonStrings.NoStrikethroughQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoStrike.ico", formatting: CreateFormatting(new Strikethrough(false))));
				// Here the attribute text is written directly instead of going through
				// AcceptedFormattingTypes; both this and NoSuperscript apply TextPosition Normal,
				// so they differ only in id, markup and resources.
				list.Add(CreateTagPair("Documents.NoSubscript", string.Format(ContentFormattingStartTag, $" {Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Subscript}={bool.FalseString}"), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoSubscriptQuickTagName, CommonStrings.NoSubscriptQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSubscript.ico", formatting: CreateFormatting(new TextPosition(Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Normal))));
				list.Add(CreateTagPair("Documents.NoSuperscript", string.Format(ContentFormattingStartTag, $" {Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Superscript}={bool.FalseString}"), ContentFormattingEndTag, ContentFormattingDisplayName, CommonStrings.NoSuperscriptQuickTagName, CommonStrings.NoSuperscriptQuickTagDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoSuperscript.ico", formatting: CreateFormatting(new TextPosition(Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Normal))));
				// The framework has no small-caps formatting item; the one applied is named as in the start tag.
				list.Add(CreateTagPair("Documents.NoSmallCaps", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes["smallCaps"], bool.FalseString)), ContentFormattingEndTag, ContentFormattingDisplayName, StringResources.NoSmallCapsName, StringResources.NoSmallCapsDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagAllCaps.ico", formatting: CreateFormatting(new UnknownFormatting("smallCaps", bool.FalseString))));
				// Text pairs insert literal opening and closing characters rather than tag markup;
				// here the opening mark is the low "„" and the closing one is "“".
				list.Add(CreateTextPair("GermanQuotes", "„ “", CommonStrings.GermanQuotesQuickTagDescription, "„", "“", "„ “", "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagSpanishQuotes.ico"));
				list.Add(CreateTextPair("EnglishStraightQuotes", "“ ”", CommonStrings.EnglishStraightQuotesQuickTagDescription, "“", "”", "“ ”", "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagDoubleQuotes.ico"));
				// The opening and closing marks each include a no-break space (U+00A0), so the
				// guillemets stay on the same line as the quoted text.
				list.Add(CreateTextPair("FrenchQuotes", "«\u00A0»", CommonStrings.FrenchQuotesQuickTagDescription, "«\u00A0", "\u00A0»", "«\u00A0»", "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagFrenchQuotes.ico"));
				// Color.Yellow.Name yields "Yellow", which fills the background-colour attribute;
				// the formatting item carries the same colour.
				list.Add(CreateTagPair("Documents.HighlightColor", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[BackgroundColor.Name], Color.Yellow.Name)), ContentFormattingEndTag, ContentFormattingDisplayName, StringResources.HighlightColorName, StringResources.HighlightColorDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagShadow.ico", formatting: CreateFormatting(new BackgroundColor(Color.Yellow))));
				// "auto" is the attribute value for no highlight, paired with a BackgroundColor
				// built without a colour argument.
				list.Add(CreateTagPair("Documents.NoHighlightColor", string.Format(ContentFormattingStartTag, string.Format(WordFormattingConstants.AcceptedFormattingTypes[BackgroundColor.Name], "auto")), ContentFormattingEndTag, ContentFormattingDisplayName, StringResources.NoHighlightColorName, StringResources.NoHighlightColorDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagNoShadow.ico", formatting: CreateFormatting(new BackgroundColor())));
				// The sort-order pair uses its own "so" element and display name instead of "cf",
				// and CreateFormatting is called with no items, so it applies no formatting.
				list.Add(CreateTagPair("Documents.ApplySortOrderIndex", $"<{"so"}>", $"</{"so"}>", "so", StringResources.SortOrderIndexName, StringResources.SortOrderIndexDescription, "Garletor.FileTypeSupport.Filters.Resources", "Garletor.FileTypeSupport.Filters.Resources.quickTagDefault.ico", formatting: CreateFormatting()));
				return list;
			}
		}

		/// <summary>
		/// The repository is only stored here; it is first used when quick tag metadata is set.
		/// </summary>
		public DocxQuickTagBuilder(QuickTagMetadataRepository quickTagMetadataRepository)
		{
			_quickTagMetadataRepository = quickTagMetadataRepository;
		}

		/// <summary>
		/// Rebuilds every quick tag on each call and matches CommandId against the enum member's
		/// name, so it finds only tags whose id equals that name. First throws
		/// InvalidOperationException when nothing matches, indexing throws when the tag has no
		/// markup items, and the "as" cast returns null when the clone is not a T. Cloning lets
		/// callers change the returned tag without touching the built quick tag.
		/// </summary>
		public T GetTagWithCommandId<T>(QuickTagDefaultId quickTagCommandId) where T : class, IPlaceholderTag
		{
			IQuickTag quickTag = BuildQuickTags().First((IQuickTag qt) => qt.CommandId == quickTagCommandId.ToString());
			return quickTag.MarkupDataContent[0].Clone() as T;
		}

		/// <summary>
		/// When the repository has parser metadata for the quick tag's command id, that single key
		/// and value is copied onto the abstract tag's properties; otherwise the tag is left
		/// unchanged.
		/// </summary>
		protected override void SetQuickTagFormattingMetadata(IQuickTag quickTag, IAbstractTag abstractTag)
		{
			if (_quickTagMetadataRepository.TryGetParserMetadataForQuickTag(quickTag.CommandId, out KeyValuePair<string, string> metaData))
			{
				abstractTag.TagProperties.SetMetaData(metaData.Key, metaData.Value);
			}
		}
	}
}
