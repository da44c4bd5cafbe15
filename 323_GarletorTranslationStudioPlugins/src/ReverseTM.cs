using System.Globalization;
using System.IO;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public class ReverseTM
    {
		/// <summary>
		/// Returns null when the reversed file does not exist; nothing is created here.
		/// </summary>
		public static FileBasedTranslationMemory GetReverseTM(FileBasedTranslationMemory tm)
		{
			var reversedTmPath = new ReversedTMPath(tm.FilePath).ToString();
			return File.Exists(reversedTmPath) ? new FileBasedTranslationMemory(reversedTmPath) : null;
		}

		/// <summary>
		/// Order matters. An exact swap wins first. A forward-compatible pair then returns false
		/// even when the reverse is also compatible. Example: TM en-US→fr-FR with request
		/// fr-FR→en-US gives true. TM en→en with request en-GB→en-US gives false.
		/// </summary>
		public static bool IsReverse(LanguagePair requestedLanguageDirection, LanguagePair tmLanguageDirection)
        {
			//first check if they're reverse of each other
			//completely reverse (src=tgt, tgt=src)
			if (tmLanguageDirection.SourceCulture.Equals(requestedLanguageDirection.TargetCulture) 
				&& tmLanguageDirection.TargetCulture.Equals(requestedLanguageDirection.SourceCulture))
			{
				return true;
			}

			//compatible (e.g. "en" src or tgt can contain top en-GB but also top en)
			//but "en" src and tgt (as file) still results in "en" src and tgt (from the file)
			//"en" src and tgt but requesting "enUS" src, "frFR" tgt is still not possible
			bool sourceIsCompatible = tmLanguageDirection.SourceCulture.AreCompatible(requestedLanguageDirection.SourceCulture);
			bool targetIsCompatible = tmLanguageDirection.TargetCulture.AreCompatible(requestedLanguageDirection.TargetCulture);
			if (sourceIsCompatible && targetIsCompatible)
			{
				return false;
			}
			
			//requested language direction is compatible with the reverse of the tm language direction
			if ((tmLanguageDirection.SourceCulture.AreCompatible(requestedLanguageDirection.TargetCulture) 
					&& tmLanguageDirection.TargetCulture.AreCompatible(requestedLanguageDirection.SourceCulture)))
			{
				return true;
			}

			return false;
        }
    }
}
