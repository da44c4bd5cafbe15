using System.Globalization;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.Core.LanguageProcessing.Tokenization
{
	/// <summary>
	/// What a <see cref="Tokenizer"/> recognizes and where it breaks words.
	/// </summary>
	public class TokenizerSetup
	{
		public TokenizerSetup()
		{
			Culture = CultureInfo.InvariantCulture;
			BuiltinRecognizers = BuiltinRecognizers.RecognizeAll;
			TokenizerFlags = TokenizerFlags.DefaultFlags;
			CreateWhitespaceTokens = true;
		}

		public CultureInfo Culture { get; set; }

		public BuiltinRecognizers BuiltinRecognizers { get; set; }

		public TokenizerFlags TokenizerFlags { get; set; }

		/// <summary>
		/// Whether white space runs become tokens; without it they only separate the others.
		/// </summary>
		public bool CreateWhitespaceTokens { get; set; }
	}
}
