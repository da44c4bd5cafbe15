namespace Garletor.FileTypeSupport.Filters.Subtitles.Constants
{
	/// <summary>
	/// .vtt 
	/// </summary>
	static class VttConstants
	{
		public const string FileExtension = ".vtt";
		public const string WebVttBeginString = @"WEBVTT";
		/// <summary>
		/// The hour part is optional and may have any number of digits, while minutes, seconds and
		/// milliseconds are fixed width.
		/// </summary>
		public const string TimeStampRegex = @"(\d+:)?\d\d:\d\d\.\d\d\d";
		public const string StartOfNoteBlock = @"NOTE"; // a Note block starts with NOTE and ends with a blank line

		// tags supported in WebVTT 
		public static class TagNames
		{
			// defined in https://www.w3.org/TR/webvtt1/#introduction-fonts-full
			public const string Bold        = "b";
			public const string Italic      = "i";
			public const string Underline   = "u";
			public const string Voice       = "v";
			public const string Ruby        = "ruby";
			public const string RubyText    = "rt";
		}
		// Spec: https://www.w3.org/TR/webvtt1/#dom-webvttcuteextstringf
		public const string StartLangSpanFormat = "<lang {0}>";
		/// <summary>
		/// Greedy, so with more than one '&gt;' on a line the value runs to the last one.
		/// </summary>
		public const string StartLangSpanRegex = @"<lang\s(?<langValue>.*)>";
	}
}
