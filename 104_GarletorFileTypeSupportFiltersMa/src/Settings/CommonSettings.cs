/*
 * Holds the Markdown filter's user settings and moves them through the framework's settings
 * serialization. Read fills each property from the value getter, with its default as the fallback.
 * Save hands each value and its default to the value processor, and ResetToDefaults restores the
 * defaults. Clone and Equals cover the same five properties, so a new setting needs its key and
 * default constants and a line in each of these methods.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Markdown.Settings
{
	/// <summary>
	/// The Markdown settings: whether code blocks and HTML blocks are translated, and by which file type, and whether
	/// a hard line break also gets a placeholder.
	/// </summary>
	public sealed class CommonSettings : AbstractSettingsClass
	{
		/// <summary>
		/// The keys the values are stored under; renaming one changes which stored value Read looks
		/// up.
		/// </summary>
		public const string SettingTranslateCodeBlocks = "TranslateCodeBlocks";
		public const string SettingFileTypeIdForCodeBlocks = "FileTypeIdForCodeBlocks";
		public const string SettingTranslateHtmlBlocks = "TranslateHtmlBlocks";
		public const string SettingFileTypeIdForHtmlBlocks = "FileTypeIdForHtmlBlocks";
		public const string SettingProcessLineBreakAsInlineTag = "ProcessLineBreakAsInlineTag";

		public const bool DefaultTranslateCodeBlocks = false;
		public const string DefaultFileTypeIdForCodeBlocks = "";
		public const bool DefaultTranslateHtmlBlocks = false;
		public const string DefaultFileTypeIdForHtmlBlocks = "";
		public const bool DefaultProcessLineBreakAsInlineTag = false;

		public override string SettingName => "MarkdownCommonSettings";

		/// <summary>
		/// Code blocks go to the file type <see cref="FileTypeIdForCodeBlocks"/> names as embedded content.
		/// </summary>
		public bool TranslateCodeBlocks { get; set; }

		public string FileTypeIdForCodeBlocks { get; set; }

		/// <summary>
		/// HTML blocks go to the file type <see cref="FileTypeIdForHtmlBlocks"/> names as embedded content.
		/// </summary>
		public bool TranslateHtmlBlocks { get; set; }

		public string FileTypeIdForHtmlBlocks { get; set; }

		public bool ProcessLineBreakAsInlineTag { get; set; }

		public CommonSettings()
		{
			// Gives an instance that has not been Read defined values; without this call both file
			// type ids would start as null.
			ResetToDefaults();
		}

		public override void Read(IValueGetter valueGetter)
		{
			TranslateCodeBlocks = valueGetter.GetValue(SettingTranslateCodeBlocks, DefaultTranslateCodeBlocks);
			FileTypeIdForCodeBlocks = valueGetter.GetValue(SettingFileTypeIdForCodeBlocks, DefaultFileTypeIdForCodeBlocks);
			TranslateHtmlBlocks = valueGetter.GetValue(SettingTranslateHtmlBlocks, DefaultTranslateHtmlBlocks);
			FileTypeIdForHtmlBlocks = valueGetter.GetValue(SettingFileTypeIdForHtmlBlocks, DefaultFileTypeIdForHtmlBlocks);
			ProcessLineBreakAsInlineTag = valueGetter.GetValue(SettingProcessLineBreakAsInlineTag, DefaultProcessLineBreakAsInlineTag);
		}

		public override void Save(IValueProcessor valueProcessor)
		{
			// Writes the same keys Read reads, in the same order; a key saved but not read, or
			// read but not saved, loses its value between sessions.
			valueProcessor.Process(SettingTranslateCodeBlocks, TranslateCodeBlocks, DefaultTranslateCodeBlocks);
			valueProcessor.Process(SettingFileTypeIdForCodeBlocks, FileTypeIdForCodeBlocks, DefaultFileTypeIdForCodeBlocks);
			valueProcessor.Process(SettingTranslateHtmlBlocks, TranslateHtmlBlocks, DefaultTranslateHtmlBlocks);
			valueProcessor.Process(SettingFileTypeIdForHtmlBlocks, FileTypeIdForHtmlBlocks, DefaultFileTypeIdForHtmlBlocks);
			valueProcessor.Process(SettingProcessLineBreakAsInlineTag, ProcessLineBreakAsInlineTag, DefaultProcessLineBreakAsInlineTag);
		}

		public override void ResetToDefaults()
		{
			TranslateCodeBlocks = DefaultTranslateCodeBlocks;
			FileTypeIdForCodeBlocks = DefaultFileTypeIdForCodeBlocks;
			TranslateHtmlBlocks = DefaultTranslateHtmlBlocks;
			FileTypeIdForHtmlBlocks = DefaultFileTypeIdForHtmlBlocks;
			ProcessLineBreakAsInlineTag = DefaultProcessLineBreakAsInlineTag;
		}

		public override object Clone()
		{
			// The object initializer runs after the constructor's ResetToDefaults, so it
			// overwrites every default. The strings are shared rather than copied, and since .NET
			// strings are immutable the clone still cannot change the original.
			return new CommonSettings
			{
				TranslateCodeBlocks = TranslateCodeBlocks,
				FileTypeIdForCodeBlocks = FileTypeIdForCodeBlocks,
				TranslateHtmlBlocks = TranslateHtmlBlocks,
				FileTypeIdForHtmlBlocks = FileTypeIdForHtmlBlocks,
				ProcessLineBreakAsInlineTag = ProcessLineBreakAsInlineTag
			};
		}

		public override bool Equals(ISettingsClass other)
		{
			// String == compares ordinally and case-sensitively, so file type ids that differ only
			// in case make two settings unequal; an instance of any other settings class is never
			// equal.
			return other is CommonSettings settings &&
			       TranslateCodeBlocks == settings.TranslateCodeBlocks &&
			       FileTypeIdForCodeBlocks == settings.FileTypeIdForCodeBlocks &&
			       TranslateHtmlBlocks == settings.TranslateHtmlBlocks &&
			       FileTypeIdForHtmlBlocks == settings.FileTypeIdForHtmlBlocks &&
			       ProcessLineBreakAsInlineTag == settings.ProcessLineBreakAsInlineTag;
		}
	}
}
