/*
 * Element and attribute names for the settings part: the color scheme mapping's attributes, the
 * proof state's spelling and grammar attributes, and the settings namespace.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants
{
	static internal class WordSettingsConstants
	{
		/// <summary>
		/// Private building blocks: each public name is WordPrefix plus one of them. For example,
		/// Accent3ColorAttributeName is "w:accent3".
		/// </summary>
		private const string WordPrefix = "w:";
		/// <summary>
		/// This uses Settings, which is declared further down. A const may refer to a later const,
		/// so the result is "w:settings".
		/// </summary>
		public const string SettingsEntityName = WordPrefix+Settings;
		public const string ColorSchemeMappingEntityName = WordPrefix + "clrSchemeMapping";

		private const string T1 = "t1";
		private const string T2 = "t2";
		private const string Bg1 = "bg1";
		private const string Bg2 = "bg2";
		private const string Accent1 = "accent1";
		private const string Accent2 = "accent2";
		private const string Accent3 = "accent3";
		private const string Accent4 = "accent4";
		private const string Accent5 = "accent5";
		private const string Accent6 = "accent6";
		private const string Hyperlink = "hyperlink";
		private const string FollowedHyperlink = "followedHyperlink";

		/// <summary>
		/// These are the clrSchemeMapping attributes, one for each theme color slot: two
		/// backgrounds, two texts, six accents, hyperlink and followed hyperlink.
		/// </summary>
		public const string Background1ColorAttributeName = WordPrefix + Bg1;
		public const string Text1ColorAttributeName = WordPrefix + T1;
		public const string Background2ColorAttributeName = WordPrefix + Bg2;
		public const string Text2ColorAttributeName = WordPrefix + T2;
		public const string Accent1ColorAttributeName = WordPrefix + Accent1;
		public const string Accent2ColorAttributeName = WordPrefix + Accent2;
		public const string Accent3ColorAttributeName = WordPrefix + Accent3;
		public const string Accent4ColorAttributeName = WordPrefix + Accent4;
		public const string Accent5ColorAttributeName = WordPrefix + Accent5;
		public const string Accent6ColorAttributeName = WordPrefix + Accent6;
		/// <summary>
		/// These two carry the "w:" prefix, like the color attributes above.
		/// </summary>
		public const string HyperlinkColorAttributeName = WordPrefix + Hyperlink;
		public const string FollowedHyperlinkColorAttributeName = WordPrefix + FollowedHyperlink;

		// settings.xml
		public const string SettingsNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
		/// <summary>
		/// Settings is the bare element name, and SettingsEntityName is its prefixed form.
		/// ProofState, SpellingAttribute and GrammarAttribute carry no prefix.
		/// </summary>
		public const string Settings = "settings";
		public const string ProofState = "proofState";
		public const string SpellingAttribute = "spelling";
		public const string GrammarAttribute = "grammar";
	}
}
