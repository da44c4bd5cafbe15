/*
 * Tracks word counts per analysis band for each processed file and sums them into task-wide
 * totals, with special handling for embedded subcontent. SetFileProperties must run for a file
 * before its FileComplete, because FileComplete reads the properties and subcontent flags that
 * SetFileProperties stored. A file marked as a subcontent start gets an empty entry in
 * ChildFilesWordCounts. The counts of the subcontent files that follow keep accumulating in
 * CurrentFileWordCounts without a reset. They are added to that last entry, and to the totals,
 * only when a file marked as a subcontent end completes.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Analysis
{
    public class AnalysisBandsStatistics : IAnalysisBandsStatistics
    {
        /// <summary>
        /// Stays true while each file passed to SetFileProperties carries subcontent stream-level
        /// metadata.
        /// </summary>
        private bool _insideSubContent;
        /// <summary>
        /// Set by the first file without stream-level metadata after subcontent; FileComplete
        /// clears it, so it lasts for exactly one completion.
        /// </summary>
        private bool _justLeftSubcontent;
        private IFileProperties _lastFileInfo;

        public AnalysisBandsStatistics(IAnalysisBand[] analysisBands)
        {
            AnalysisBands = analysisBands;
            TaskFileWordCounts = new WordCounts(analysisBands);
            ChildFilesWordCounts = new List<FileWordCounts>();
            CurrentFileWordCounts = new FileWordCounts(analysisBands);
        }

        public IAnalysisBand[] AnalysisBands { get; private set; }

        public WordCounts TaskFileWordCounts { get; }

        public FileWordCounts CurrentFileWordCounts { get; private set; }

        public IList<FileWordCounts> ChildFilesWordCounts { get; }

        public void Initialize()
        {
            TaskFileWordCounts.Reset();
            ChildFilesWordCounts.Clear();
        }

        public void FileComplete()
        {
            if (_insideSubContent || _justLeftSubcontent)
            {
                //We are just leaving a subcontent              
                var metaDataContainer = _lastFileInfo.FileConversionProperties as IMetaDataContainer;
                if (metaDataContainer.GetMetaData("GARLETOR_SUBCONTENT_FILE_END") != null)
                {
                    // Adds to the last entry, which is the one a subcontent-start file reserved
                    // earlier.
                    ChildFilesWordCounts[ChildFilesWordCounts.Count - 1].Increment(CurrentFileWordCounts);
                    TaskFileWordCounts.Increment(CurrentFileWordCounts);
                }
                _justLeftSubcontent = false;
            }
            else
            {
                //Normal file
                var fileStatistics = new FileWordCounts(AnalysisBands);
                var metaDataContainer = _lastFileInfo.FileConversionProperties as IMetaDataContainer;
                // A subcontent-start file contributes nothing here; its counts arrive later
                // through the end branch above.
                bool isNoHits = metaDataContainer.GetMetaData("GARLETOR_SUBCONTENT_FILE_START") != null;
                if (!isNoHits)
                {
                    fileStatistics.Increment(CurrentFileWordCounts);
                    TaskFileWordCounts.Increment(CurrentFileWordCounts);
                }
                // The entry is added even when empty, so that the end branch can fill it by the
                // last index.
                ChildFilesWordCounts.Add(fileStatistics);
            }            
        }

        public void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo)
        {
            _lastFileInfo = fileInfo;
            var metaDataContainer = fileInfo.FileConversionProperties as IMetaDataContainer;
            if (metaDataContainer.GetMetaData("GARLETOR_SUBCONTENT_STREAM_LEVEL") != null)
            {
                _insideSubContent = true;
            }
            else if (_insideSubContent)
            {
                _justLeftSubcontent = true;
                _insideSubContent = false;
            }
            else
            {
                CurrentFileWordCounts.Reset();
                // The current entry count is used as the index, which matches the position
                // FileComplete gives this file's entry when it adds it.
                CurrentFileWordCounts.Filename = AutomaticTaskHelper.GetTranslatableFileInProjectPath(document, ChildFilesWordCounts.Count);
            }
        }
    }
}
