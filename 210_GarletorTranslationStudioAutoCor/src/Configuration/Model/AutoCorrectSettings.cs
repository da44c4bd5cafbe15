using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.AutoCorrect.Configuration.Model
{
	/// <summary>
	/// Which corrections run, the replace-as-you-type entries and the words each correction leaves alone.
	/// </summary>
	[Serializable]
	public class AutoCorrectSettings
	{
		public bool CorrectTwoInitialCaps { get; set; }

		public bool CorrectSentenceCaps { get; set; }

		public bool CorrectCapsLock { get; set; }

		public bool ReplaceTextAsYouType { get; set; }

		public bool ReplaceEmoji { get; set; }

		public List<AutoCorrectEntry> AutoCorrectEntries { get; set; }

		public List<string> TwoInitialCapsExceptions { get; set; }

		public List<string> SentenceCapsExceptions { get; set; }

		public List<string> OtherExceptions { get; set; }
	}
}
