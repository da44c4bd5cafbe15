/*
 * Parses one slicer cache part: if the file exists, it runs the dispatching parser over it with
 * the slicer cache routes and then reports progress for that path. SlicerCacheRelationRoute calls
 * it once for each slicerCache entry in the workbook relationships.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Tables.Slicers
{
	internal class SlicerCacheParser
	{
		private readonly IFileService _fileService;
		private readonly Core.Parser.DispatchingParserService _dispatchingParserService;
		private readonly SlicerCacheDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;

		public SlicerCacheParser(
			IFileService fileService,
			Core.Parser.DispatchingParserService dispatchingParserService,
			SlicerCacheDispatcherConfiguration dispatcherConfiguration,
			ProgressTracker progressTracker)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
		}

		/// <summary>
		/// A missing file returns silently, so neither processing nor progress reporting happens
		/// for it.
		/// </summary>
		public void Parse(string slicerCacheFilePath)
		{
			var fileInfo = _fileService.GetFileInfo(slicerCacheFilePath);
			if (!fileInfo.Exists)
			{
				return;
			}

			//structure
			Func<System.IO.Stream> fileStreamFn = () => _fileService.Open(slicerCacheFilePath);

			//processing
			_dispatchingParserService.Process(fileStreamFn, _dispatcherConfiguration);

			//progress
			_progressTracker.ReportProgressForCurrentFile(slicerCacheFilePath);
		}
	}
}
