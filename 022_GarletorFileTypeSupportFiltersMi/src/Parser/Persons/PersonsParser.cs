/*
 * Parses one persons part of the archive. A null or missing path is skipped. Otherwise it records
 * a derived relationship path in the shared PersonsContext, runs the persons dispatcher over the
 * opened file and then reports progress for that file.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Parser.ProgressTracking;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using IFileService = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.IFileService;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
	internal class PersonsParser
	{
		private readonly IFileService _fileService;
		private readonly DispatchingParserService _dispatchingParserService;
		private readonly PersonsDispatcherConfiguration _dispatcherConfiguration;
		private readonly ProgressTracker _progressTracker;
		private readonly PersonsContext _personsContext;

		public PersonsParser(
			IFileService fileService,
			DispatchingParserService dispatchingParserService,
			PersonsDispatcherConfiguration dispatcherConfiguration,
			ProgressTracker progressTracker,
			PersonsContext personsContext)
		{
			_fileService = fileService;
			_dispatchingParserService = dispatchingParserService;
			_dispatcherConfiguration = dispatcherConfiguration;
			_progressTracker = progressTracker;
			_personsContext = personsContext;
		}

		public void Parse(string commentFilePath)
		{
			// Null and nonexistent paths return silently, without touching PersonsContext or
			// reporting progress.
			if (commentFilePath is null)
			{
				return;
			}

			var commentFile = _fileService.GetFileInfo(commentFilePath);
			if (!commentFile.Exists)
			{
				return;
			}

			// Set before dispatching, so PersonPath already holds the value from
			// ArchivePaths.RelationshipCommentFile while the routes run and when PersonsRoute next
			// reads it.
			_personsContext.PersonPath = ArchivePaths.RelationshipCommentFile(commentFilePath);

			// The file is opened through a factory lambda, so the moment of opening is left to
			// DispatchingParserService.
			_dispatchingParserService.Process(() => _fileService.Open(commentFilePath), _dispatcherConfiguration);
			_progressTracker.ReportProgressForCurrentFile(commentFilePath);
		}
	}
}
