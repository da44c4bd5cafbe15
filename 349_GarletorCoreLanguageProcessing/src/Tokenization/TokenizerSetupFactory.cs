using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.LanguageProcessing.Tokenization
{
	/// <summary>
	/// Makes the tokenizer setup of a language: the given recognizers, the default word breaks,
	/// and no white space tokens unless the caller asks for them.
	/// </summary>
	public static class TokenizerSetupFactory
	{
		public static TokenizerSetup Create(CultureCode culture)
		{
			return Create(culture, BuiltinRecognizers.RecognizeAll);
		}

		public static TokenizerSetup Create(CultureCode culture, BuiltinRecognizers recognizers)
		{
			return new TokenizerSetup
			{
				Culture = culture,
				BuiltinRecognizers = recognizers,
				TokenizerFlags = TokenizerFlags.DefaultFlags,
				CreateWhitespaceTokens = false
			};
		}
	}
}
