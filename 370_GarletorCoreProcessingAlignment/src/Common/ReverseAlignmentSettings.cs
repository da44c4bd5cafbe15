using System.Globalization;

namespace Garletor.Core.Processing.Alignment.Common
{
	/// <summary>
	/// The settings of a reverse alignment (retrofit): the target segments of a bilingual file are aligned with the
	/// sentences of its reviewed target document, and only alignments of at least the minimum quality (0 to 100)
	/// change the bilingual file. The project id is kept with the retrofit package.
	/// </summary>
	public class ReverseAlignmentSettings : AlignmentSettings
	{
		public ReverseAlignmentSettings(CultureInfo sourceLanguage, CultureInfo targetLanguage)
			: base(sourceLanguage.Name, targetLanguage.Name)
		{
		}

		public int MinimumAlignmentQuality { get; set; }

		public string ProjectId { get; set; }
	}
}
