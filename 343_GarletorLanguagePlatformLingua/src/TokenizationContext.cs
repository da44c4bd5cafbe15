using System.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.Lingua
{
	/// <summary>
	/// What tokenizing in one language takes: the culture and the tokenizer set up for it.
	/// </summary>
	public class TokenizationContext
	{
		public TokenizationContext(CultureInfo culture, TokenizerSetup setup)
		{
			Culture = culture;
			Setup = setup;
			Tokenizer = new Tokenizer(setup);
		}

		public CultureInfo Culture { get; }

		public TokenizerSetup Setup { get; }

		public Tokenizer Tokenizer { get; }
	}
}
