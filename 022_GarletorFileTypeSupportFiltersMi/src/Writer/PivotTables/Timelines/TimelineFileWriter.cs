/*
 * Writes the translated timeline parts and their cache parts back into the extracted workbook.
 * Execute processes every recorded timeline file first, then every recorded cache file. Each file
 * goes through TargetFileWriter with its own dispatcher configuration. For each file, the callback
 * stores the supplied writer in the shared TimelineWriterContext.MarkupWriter, and the timeline
 * routes send their output there. The file list comes from the context as relative paths, which
 * are joined to the workbook directory.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.PivotTables.Timelines
{
	internal class TimelineFileWriter : IArchivePartWriter
	{
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly TargetFileWriter _targetFileWriter;
		private readonly TimelineDispatcherConfiguration _timelinesDispatcherConfiguration;
		private readonly TimelineWriterContext _timelineWriterContext;
		private readonly TimelineCacheDispatcherConfiguration _timelineCacheDispatcher;

		public TimelineFileWriter(ExcelWriterContext excelWriterContext,
								  TimelineWriterContext timelinesWriterContext,
								  TimelineDispatcherConfiguration timelinesDispatcherConfiguration,
								  TargetFileWriter targetFileWriter,
								  TimelineCacheDispatcherConfiguration timelineCacheDispatcher)
		{
			_excelWriterContext = excelWriterContext;
			_timelineWriterContext = timelinesWriterContext;
			_timelinesDispatcherConfiguration = timelinesDispatcherConfiguration;
			_targetFileWriter = targetFileWriter;
			_timelineCacheDispatcher = timelineCacheDispatcher;
		}

		public void Execute()
		{
			WriteTimelineFiles();
			WriteTimelineCacheFiles();
		}

		private void WriteTimelineCacheFiles()
		{
			WriterInformation writerInformation = _excelWriterContext.WriterInformation;
			foreach (string cacheFilePath in _timelineWriterContext.GetTimelineCacheFilePaths())
			{
				// The callback replaces MarkupWriter for each file, so the routes write into the
				// cache part currently being processed.
				_targetFileWriter.WriteTargetFile(writerInformation,
												  archivePath => BuildTimelineFilePath(archivePath, cacheFilePath),
												  _timelineCacheDispatcher, writer => _timelineWriterContext.MarkupWriter = writer);
			}
		}

		private void WriteTimelineFiles()
		{
			WriterInformation writerInformation = _excelWriterContext.WriterInformation;
			foreach (string timelineFileRelativePath in _timelineWriterContext.GetTimelineFileRelativePaths())
			{
				// Uses the timeline dispatcher configuration, whose route rewrites captions rather
				// than sourceName.
				_targetFileWriter.WriteTargetFile(writerInformation,
												  archivePath => BuildTimelineFilePath(archivePath, timelineFileRelativePath),
												  _timelinesDispatcherConfiguration, writer => _timelineWriterContext.MarkupWriter = writer);
			}
		}

		/// <summary>
		/// Timeline and cache paths are both relative to the workbook directory. For example,
		/// "D:\out\xl" combined with "timelines\timeline1.xml" gives
		/// "D:\out\xl\timelines\timeline1.xml"; Path.Combine returns the second part alone if that
		/// part is rooted.
		/// </summary>
		private static string BuildTimelineFilePath(string archivePath, string timelineFileRelativePath)
		{
			string workbookDirectory = ArchivePaths.WorkbookDirectory(archivePath);
			return Path.Combine(workbookDirectory, timelineFileRelativePath);
		}
	}
}
