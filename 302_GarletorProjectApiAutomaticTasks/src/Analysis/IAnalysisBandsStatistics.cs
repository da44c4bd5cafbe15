/*
 * Declares a contract for word-count statistics grouped into analysis bands, with counts for the
 * whole task, the current file and its child files.
 */
namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
	public interface IAnalysisBandsStatistics
	{
		IAnalysisBand[] AnalysisBands { get; }
		WordCounts TaskFileWordCounts { get; }
		FileWordCounts CurrentFileWordCounts { get; }
		System.Collections.Generic.IList<FileWordCounts> ChildFilesWordCounts { get; }

		void Initialize();
		void FileComplete();
		void SetFileProperties(ITranslatableFile document, Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties fileInfo);
	}
}
