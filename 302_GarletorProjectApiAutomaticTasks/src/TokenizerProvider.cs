/*
 * Builds a tokenizer for a culture, with its setup changed to also produce whitespace tokens.
 */
using System.Globalization;

using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Tokenization;

namespace Garletor.ProjectApi.AutomaticTasks
{
	internal static class TokenizerProvider
	{
		internal static Tokenizer GetTokenizer(CultureInfo cultureInfo)
		{
			TokenizerSetup tokenizerSetup = TokenizerSetupFactory.Create(new CultureCode(cultureInfo));
			tokenizerSetup.CreateWhitespaceTokens = true;
			return Tokenizer.Create(tokenizerSetup);
		}
	}
}
