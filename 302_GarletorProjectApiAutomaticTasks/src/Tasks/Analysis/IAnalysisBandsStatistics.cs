using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    /// <summary>
    /// Provides analysis bands and <see cref="WordCounts"/> for a task. 
    /// Counts the <see cref="WordCounts"/> for the whole execution and the current file.
    /// Also parses and stores the <see cref="WordCounts"/> of the child files for summary reports.
    /// </summary>
    public interface IAnalysisBandsStatistics
    {
        /// <summary>
        /// Gets the AnalysisBands. 
        /// </summary>
        IAnalysisBand[] AnalysisBands { get; }

        /// <summary>
        /// Gets the WordCounts for all processed files. It should be expected that <see cref="WordCounts"/> from the multiple files are cumulated for this property.
        /// </summary>
        WordCounts TaskFileWordCounts { get; }
        
        /// <summary>
        /// Gets the <see cref="FileWordCounts" /> for the current file.
        /// </summary>
        FileWordCounts CurrentFileWordCounts { get; }
        
        /// <summary>
        /// Gets the statistics of the child files for summary reports.
        /// </summary>
        IList<FileWordCounts> ChildFilesWordCounts { get; }
        
        /// <summary>
        /// Initializes counters and "cleans up" any memory usage.
        /// </summary>
        void Initialize();
        
        /// <summary>
        /// Signals end of file.
        /// </summary>
        void FileComplete();
        
        /// <summary>
        /// Inits the file properties from where the statistics should be extracted.
        /// </summary>
        void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo);
    }
}
