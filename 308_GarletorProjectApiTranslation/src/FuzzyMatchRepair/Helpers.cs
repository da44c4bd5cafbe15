/*
 * Renders a token list as search text, giving an empty string when no word is present.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.FineGrainedAlignment.Core;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.ProjectApi.Translation.FuzzyMatchRepair
{
	internal static class Helpers
	{
		public static string GetSearchText(List<Token> tokens)
		{
			// Null lists, empty lists, and lists made only of non-word tokens all yield an empty
			// string.
			if (tokens == null || !tokens.Any() || !tokens.Any(token => token.IsWord))
			{
				return string.Empty;
			}
			return SubsegmentUtilities.GetTokenRendering(tokens, new LiftSpan(0, (short) tokens.Count), false);
		}
	}
}
