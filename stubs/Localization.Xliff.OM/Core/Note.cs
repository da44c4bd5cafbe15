// Stand-in for Localization.Xliff.OM.Core.Note (XLIFF 2.0 object model): a note of a file, group or unit.
using System.Collections.Generic;
using Localization.Xliff.OM.Modules.FormatStyle;

namespace Localization.Xliff.OM.Core
{
	public class Note : XliffElement, IIdentifiable, IFormatStyleAttributes
	{
		public Note()
		{
		}

		public Note(string text)
		{
			Text = text;
		}

		public string Id { get; set; }

		public string Text { get; set; }

		public string Category { get; set; }

		/// <summary>
		/// 1 (highest) to 10; 1 when the note gives none.
		/// </summary>
		public int Priority { get; set; } = 1;

		public TranslationSubject? AppliesTo { get; set; }

		public FormatStyleValue? FormatStyle { get; set; }

		public IDictionary<string, string> SubFormatStyle { get; } = new Dictionary<string, string>();
	}
}
