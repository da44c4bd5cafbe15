using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    /// <summary>
    /// Represents a component exposing task analysis band statistics and methods for managing these.
    /// </summary>
    public interface IAnalysisBandsStatistics
    {
        /// <summary>
        /// Analysis bands in use by the analysis task.
        /// </summary>
        IAnalysisBand[] AnalysisBands { get; }
        /// <summary>
        /// Task file word counts.
        /// </summary>
        WordCounts TaskFileWordCounts { get; }
        /// <summary>
        /// Current file word counts.
        /// </summary>
        FileWordCounts CurrentFileWordCounts { get; }
        /// <summary>
        /// Child files word counts.
        /// </summary>
        IList<FileWordCounts> ChildFilesWordCounts { get; }
        /// <summary>
        /// Initializer called initilaze the analysis bands statistics.
        /// </summary>
        void Initialize();
        /// <summary>
        /// Method called at the end of a file being analyzed.
        /// </summary>
        void FileComplete();
        /// <summary>
        /// Method for storing stats for the file being analyzed.
        /// </summary>
        /// <param name="document">The file being analyzed.</param>
        /// <param name="fileInfo">File properties.</param>
        void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo);
    }
}
