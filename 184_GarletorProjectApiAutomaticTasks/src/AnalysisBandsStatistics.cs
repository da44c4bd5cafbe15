/*
 * Accumulates word counts per analysed file and for the whole task, grouped by the analysis bands
 * given to the constructor. SetFileProperties must run before each file and FileComplete after it;
 * between them, two flags and the last file properties decide whether the file is sub content. Sub
 * content counts are folded into the preceding child entry instead of starting a new one.
 * CurrentFileWordCounts is only reset here and never incremented by this class.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.ProjectApi;

namespace Garletor.ProjectApi.AutomaticTasks.Analysis
{
	public class AnalysisBandsStatistics : IAnalysisBandsStatistics
	{
		/// <summary>
		/// True while incoming file properties carry the sub content stream level metadata.
		/// </summary>
		private bool _insideSubContent = false;
		/// <summary>
		/// Set by the first non-sub-content file properties after sub content; FileComplete clears
		/// it.
		/// </summary>
		private bool _justLeftSubcontent = false;

		/// <summary>
		/// Properties from the latest SetFileProperties call; FileComplete reads its metadata, so
		/// SetFileProperties must have been called first.
		/// </summary>
		private IFileProperties _lastFileInfo;

		public IAnalysisBand[] AnalysisBands { get; private set; }
        public WordCounts TaskFileWordCounts { get; private set; }
        public FileWordCounts CurrentFileWordCounts { get; private set; }
        public IList<FileWordCounts> ChildFilesWordCounts { get; private set; }


        public AnalysisBandsStatistics(IAnalysisBand[] analysisBands)
		{
			AnalysisBands = analysisBands;
			this.TaskFileWordCounts = new WordCounts((IReadOnlyList<IAnalysisBand>)analysisBands);
			this.ChildFilesWordCounts = new List<FileWordCounts>();
			this.CurrentFileWordCounts = new FileWordCounts(analysisBands);
		}

		public void Initialize()
		{
			this.TaskFileWordCounts.Reset();
			this.ChildFilesWordCounts.Clear();
		}

		public void FileComplete()
		{
			// Needs at least one child entry already present, since the counts go into the last
			// one.
			if (_insideSubContent || _justLeftSubcontent)
			{
				// For subcontent files we need to add the values to the last entry added 
				// The entry is identified as an GARLETOR_SUBCONTENT_FILE_END marker
				if (_lastFileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_FILE_END") != null)
				{
					ChildFilesWordCounts[ChildFilesWordCounts.Count - 1].Increment(CurrentFileWordCounts);
					TaskFileWordCounts.Increment((WordCounts)CurrentFileWordCounts);
				}
				_justLeftSubcontent = false;
				return;
			}

			// A new entry is added for every non-sub-content file, but it stays empty when the
			// file carries the sub content start marker. Those counts remain in
			// CurrentFileWordCounts, which is not reset during sub content, and are added to this
			// entry by the end-marker branch.
			FileWordCounts fileWordCounts = new FileWordCounts(AnalysisBands);

			if(_lastFileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_FILE_START") == null)
			{
                fileWordCounts.Increment(CurrentFileWordCounts);
                TaskFileWordCounts.Increment((WordCounts)CurrentFileWordCounts);				
            }

			ChildFilesWordCounts.Add(fileWordCounts);
		}

		public void SetFileProperties(ITranslatableFile document, IFileProperties fileInfo)
		{
			_lastFileInfo = fileInfo;

			// While we are inside sub content we just need to keep these settings correct
			if (fileInfo.FileConversionProperties.GetMetaData("GARLETOR_SUBCONTENT_STREAM_LEVEL") != null)
			{
				_insideSubContent = true;
				return;
			}

			// If we just left some sub content
			if(_insideSubContent)
			{
				// Returning here also skips the reset and the filename update, so the current
				// counts keep accumulating.
				_justLeftSubcontent = true;
				_insideSubContent = false;
				return;
			}
			else
			{
				// Reset CurrentFileWordCounts After every completed non-subcontent file
				((WordCounts)this.CurrentFileWordCounts).Reset();
			}

			_insideSubContent = false;

			
            // The index passed is the number of entries completed so far; after two files it is 2.
            this.CurrentFileWordCounts.Filename = AutomaticTaskHelper.GetTranslatableFileInProjectPath(document, ChildFilesWordCounts.Count);
		}

	}
}
