using System;
using Garletor.Core.Globalization;

namespace Garletor.Core.FineGrainedAlignment
{
	/// <summary>
	/// What is known of a translation model: its name, languages, when it was built and from how
	/// many pairs.
	/// </summary>
	public class TranslationModelDetails
	{
		public TranslationModelId ModelId { get; set; }

		public string Name { get; set; }

		public CultureCode SourceCulture { get; set; }

		public CultureCode TargetCulture { get; set; }

		public DateTime? ModelDate { get; set; }

		public int SampleCount { get; set; }
	}
}
