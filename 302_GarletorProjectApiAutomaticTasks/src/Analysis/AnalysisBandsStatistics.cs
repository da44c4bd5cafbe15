/*
 * Accumulates word counts for each analysed file and for the whole task. Files embedded as
 * sub-content are counted as part of the file that hosts them. SetFileProperties must run before
 * FileComplete for each file, because it records the file's metadata and decides whether
 * CurrentFileWordCounts is reset. A file outside sub-content gets a new ChildFilesWordCounts entry
 * when it completes. Counts gathered while inside sub-content keep accumulating and reach the last
 * entry and the task total only when a file carrying the sub-content end marker completes.
 * Initialize clears the task totals and the per-file list between runs.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
    public class AnalysisBandsStatistics : IAnalysisBandsStatistics
    {
        private bool _insideSubContent;
        private bool _justLeftSubcontent;
        private FileTypeSupport.Framework.BilingualApi.IFileProperties _lastFileInfo;

        public IAnalysisBand[] AnalysisBands { get; private set; }
        public WordCounts TaskFileWordCounts { get; private set; }
        public FileWordCounts CurrentFileWordCounts { get; private set; }
        public IList<FileWordCounts> ChildFilesWordCounts { get; private set; }

        public AnalysisBandsStatistics(IAnalysisBand[] analysisBands)
        {
            AnalysisBands = analysisBands;
            TaskFileWordCounts = new WordCounts(analysisBands);
            ChildFilesWordCounts = new List<FileWordCounts>();
            CurrentFileWordCounts = new FileWordCounts(analysisBands);
        }

        public void Initialize()
        {
            TaskFileWordCounts.Reset();

            ChildFilesWordCounts.Clear();
        }

        public void FileComplete()
        {
            // Sub-content files add no entry of their own. CurrentFileWordCounts has not been
            // reset since the host file began, so at the end marker it holds the host's counts
            // plus those of its embedded files. These go to the host's entry, the last one in the
            // list, so at least one entry must already exist.
            if (_insideSubContent || _justLeftSubcontent)
            {
                if (_lastFileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_FILE_END") != null)
                {
                    ChildFilesWordCounts[ChildFilesWordCounts.Count - 1].Increment(CurrentFileWordCounts);
                    TaskFileWordCounts.Increment(CurrentFileWordCounts);
                }

                _justLeftSubcontent = false;
            }
            else
            {
                var currentFileWordCounts = new FileWordCounts(AnalysisBands);

                // A file carrying the start marker gets an empty entry now, so its counts are not
                // added twice; they arrive later through the end-marker branch above.
                if (_lastFileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_FILE_START") == null)
                {
                    currentFileWordCounts.Increment(CurrentFileWordCounts);
                    TaskFileWordCounts.Increment(CurrentFileWordCounts);
                }

                ChildFilesWordCounts.Add(currentFileWordCounts);
            }
        }

        public void SetFileProperties(ITranslatableFile document, FileTypeSupport.Framework.BilingualApi.IFileProperties fileInfo)
        {
            _lastFileInfo = fileInfo;
            if (fileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_STREAM_LEVEL") != null)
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
                // Only a top-level file that follows ordinary content starts a fresh count. The
                // filename uses the list count as index, which is the position this file's entry
                // will take when FileComplete adds it.
                CurrentFileWordCounts.Reset();
                CurrentFileWordCounts.Filename = AutomaticTaskHelper.GetTranslatableFileInProjectPath(document, ChildFilesWordCounts.Count);
            }
        }
    }
}
