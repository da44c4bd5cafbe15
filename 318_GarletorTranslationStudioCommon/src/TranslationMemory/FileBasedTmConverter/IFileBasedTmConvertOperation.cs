using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
	/// <summary>
	/// Internal to this assembly, so conversion operations are only started from inside this
	/// library.
	/// </summary>
	internal interface IFileBasedTmConvertOperation
	{
		/// <summary>
		/// Starts the file based TM convert operation.
		/// </summary>
		/// <param name="tmFilePaths">All TM file paths.</param>
		/// <param name="projectLanguagePairs">Project language pairs.</param>
		/// <param name="fbtmConversions">File Based TM Conversion items with supported file paths.</param>
		/// <param name="fbtmConverters">File Based TM Converters</param>
		void StartOperation(string[] tmFilePaths, LanguagePair[] projectLanguagePairs, FileBasedTmConversions fbtmConversions, IEnumerable<IFileBasedTranslationMemoryConverter> fbtmConverters);
	}
}
