using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// Packs a memory's recognizer, tokenizer and word count flags into the one integer the
	/// storage keeps: recognizers in the low byte, tokenizer flags in the next, word count flags
	/// above them.
	/// </summary>
	internal class BooleanSettingsWrapper
	{
		public BooleanSettingsWrapper(BuiltinRecognizers recognizers, TokenizerFlags tokenizerFlags, WordCountFlags wordCountFlags)
		{
			Recognizers = recognizers;
			TokenizerFlags = tokenizerFlags;
			WordCountFlags = wordCountFlags;
		}

		public BooleanSettingsWrapper(int dbSettingsValue)
		{
			Recognizers = (BuiltinRecognizers)(dbSettingsValue & 0xFF);
			TokenizerFlags = (TokenizerFlags)((dbSettingsValue >> 8) & 0xFF);
			WordCountFlags = (WordCountFlags)((dbSettingsValue >> 16) & 0xFF);
		}

		public BuiltinRecognizers Recognizers { get; }

		public TokenizerFlags TokenizerFlags { get; }

		public WordCountFlags WordCountFlags { get; }

		public int DbSettingsValue => ((int)Recognizers & 0xFF) | (((int)TokenizerFlags & 0xFF) << 8) | (((int)WordCountFlags & 0xFF) << 16);
	}
}
