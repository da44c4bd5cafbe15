/*
 * Declares what is known of a translation memory: whether it is file based, whether it is password
 * protected and passed its password check, its target culture, and whether it supports a language
 * pair.
 */
using Garletor.LanguagePlatform.Core;

namespace Garletor.ProjectApi
{
	public interface ITranslationMemoryInfo
	{
		bool IsFileBasedTranslationMemory { get; }

		bool PasswordCheckedSuccess { get; }

		bool IsPasswordProtected { get; }

		System.Globalization.CultureInfo GetTargetLanguage();

		bool SupportsLanguageDirection(LanguagePair languagePair);
	}
}
