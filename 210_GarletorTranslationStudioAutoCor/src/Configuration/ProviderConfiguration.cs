using System;
using Garletor.TranslationStudio.AutoCorrect.Api;
using Garletor.TranslationStudio.AutoCorrect.Configuration.Model;

namespace Garletor.TranslationStudio.AutoCorrect.Configuration
{
	/// <summary>
	/// The auto-correct settings of one target language, as saved to the user's file or to the provider's state.
	/// </summary>
	[Serializable]
	public class ProviderConfiguration : IAutoCorrectProviderConfiguration
	{
		public int TargetLanguageCode { get; set; }

		public string TargetLanguageName { get; set; }

		public AutoCorrectSettings AutoCorrectSettings { get; set; }

		public AutoFormatSettings AutoFormatSettings { get; set; }
	}
}
