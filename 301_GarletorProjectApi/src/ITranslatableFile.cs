/*
 * Declares a translatable project file that exposes both a SourceLanguageFile and an array of
 * TargetLanguageFiles, analysis and confirmation statistics, and a merged file with its history.
 * Bilingual reference files can be set through one property or fetched and removed per target
 * language. It can also return its original file path and most recent bilingual revision, and be
 * taken out of the project.
 */
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi
{
	public interface ITranslatableFile : ILocalizableFile, ILanguageFile, IProjectFile, IObjectWithSettings
	{
		TaskFileType TaskFileType { get; }

		ITranslatableFile SourceLanguageFile { get; }

		ITranslatableFile[] TargetLanguageFiles { get; }

		IAnalysisStatistics AnalysisStatistics { get; }

		IConfirmationStatistics ConfirmationStatistics { get; }

		/// <summary>
		/// This property has a setter, while per-language access goes through
		/// GetBilingualReferenceFile and RemoveBilingualReferenceFile.
		/// </summary>
		IBilingualReferenceFile BilingualReferenceFile { get; set; }

		IMergedTranslatableFile MergedFile { get; }

		IMergedTranslatableFile[] MergedFileHistory { get; }

		IBilingualReferenceFile GetBilingualReferenceFile(Language targetLanguage);

		void RemoveBilingualReferenceFile(Language targetLanguage);

		IFileRevision GetMostRecentBilingualRevision();

		void RevertToSDLXLIFF();

		string GetOriginalFilePath();

		/// <summary>
		/// Takes the file out of the project, deleting its files when <paramref name="deleteFiles"/> is set.
		/// </summary>
		void RemoveFromProject(bool deleteFiles);
	}
}
