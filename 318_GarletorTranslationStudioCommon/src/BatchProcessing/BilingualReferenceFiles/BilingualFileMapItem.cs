using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
	/// <summary>
	/// One line of a bilingual file map: a source file, named relative to its project folder, and the
	/// bilingual file that serves as its reference in the target language.
	/// </summary>
	public class BilingualFileMapItem
	{
		public string SourceFile { get; set; }

		public string BilingualFile { get; set; }

		public Language TargetLanguage { get; set; }
	}
}
