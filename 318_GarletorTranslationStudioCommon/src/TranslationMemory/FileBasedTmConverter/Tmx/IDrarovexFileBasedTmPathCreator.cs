/*
 * Derives a TM file path from a source path and a language pair, optionally putting the languages
 * in the file name.
 */
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter.Tmx
{
	public interface IDrarovexFileBasedTmPathCreator
	{
		string CreateTmFilePath(string fromPath, LanguagePair languagePair, bool addLanguagesToFilename);
	}
}
