using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Common.TranslationMemory.Upgrade;

namespace Garletor.TranslationStudio.Common.TranslationMemory.FileBasedTmConverter
{
	/// <summary>
	/// Converts file based translation memories to new translation memories.
	/// </summary>
	public interface IFileBasedTranslationMemoryConverter
	{
		/// <summary>
		/// Gets the TM file filter.
		/// </summary>
		string FileFilter { get; }

		/// <summary>
		/// Determines whether the specified file is supported.
		/// </summary>
		/// <param name="filePath">The file path.</param>
		/// <returns>
		///   <c>true</c> if the specified file is supported; otherwise, <c>false</c>.
		/// </returns>
		bool IsSupported(string filePath);

		/// <summary>
		/// Returns nothing; any output memories go into the caller-owned list, which may already
		/// hold outputs of other conversions.
		/// </summary>
		void AddConversionsToMigrationProject(FileBasedTmConversion fbtmConversion, LanguagePair[] projectLanguagePairs, List<IOutputTranslationMemory> outputTranslationMemories);
	}
}
