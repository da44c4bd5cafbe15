/*
 * Contract that builds an open-TM file filter string from a collection of file based TM
 * converters.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
	using System.Collections.Generic;

	public interface IFileBasedTmConverterFileFilter
	{
		string GetOpenTmFileFilter(IEnumerable<IFileBasedTranslationMemoryConverter> fileBasedTmConverters);
	}
}
