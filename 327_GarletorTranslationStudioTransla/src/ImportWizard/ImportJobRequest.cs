/*
 * Runs the import of one file from the translation memory import wizard as a cancellable job.
 * Execute sets up the importer for the file's kind and hooks its batch event so progress is
 * reported and cancellation is passed on. It then runs the import and, for multi-file server
 * imports, polls until the server finishes. Finally it stores the statistics in this job's slot of
 * the wizard data. The confirmation levels and the event handler are put back in finally, whether
 * or not the import succeeds.
 */
using System;
using System.IO;
using System.Threading;
using Garletor.Core.TM.ImportExport;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	class ImportJobRequest : AbstractJobRequest
	{
		private readonly ImportWizardData _data;
		private readonly string _importFile;
		internal readonly TranslationMemoryImporter _importer;
		private IJobExecutionContext _context;
		private readonly int _index;
		private int _read;
		private int _imported;
		private int _errors;
		private readonly bool _waitForServerImportToFinish;

		public ImportJobRequest( ImportWizardData data, string importFile, int index )
		: base( Path.GetFileName( importFile ), true /*Can be cancelled*/)
		{
			_data = data;
			_importFile = importFile;
			_index = index;
			// Polling happens only for server imports of more than one file: three server files
			// give true, while a single file gives false.
			_waitForServerImportToFinish = _data.ImportIsInServer() && _data.ImportFiles.Length > 1;
			_importer = new TranslationMemoryImporter( _data.TmLanguageDirection.LanguageDirection )
			{
				ImportSettings = _data.ImportSettings
			};
		}

		private bool IsTmxFile()
		{
			// The match ignores case, so "memo.TMX.GZ" is treated as TMX.
			return _importFile.EndsWith( ".tmx", StringComparison.InvariantCultureIgnoreCase ) || _importFile.EndsWith( ".tmx.gz", StringComparison.InvariantCultureIgnoreCase );
		}

		private bool IsAlignFile()
		{
			return _importFile.EndsWith(".sdlalign", StringComparison.InvariantCultureIgnoreCase);
		}

		public override void Execute( IJobExecutionContext context )
		{
			_context = context;
			_context.ReportProgress( StringResources.TranslationMemoryImportWizard_ImportingPage_PreparingImport );
			// Saved so that finally can restore the levels that the TMX and align branches below
			// overwrite.
			var savedConfirmationLevels = _importer.ImportSettings.ConfirmationLevels;
			try
			{
				// Anything other than .tmx or .tmx.gz counts as a document import. The wizard's jobs
				// share its settings, so each job sets this when it runs.
				_importer.ImportSettings.IsDocumentImport = !IsTmxFile();
				// TMX files accept six levels, including the rejected ones, and .sdlalign files
				// accept four without them. Any other file keeps the levels from the wizard
				// settings.
				if ( IsTmxFile() )
				{
					_importer.ImportSettings.ConfirmationLevels = new[] {
						Garletor.Core.Globalization.ConfirmationLevel.Translated,
						Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation,
						Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff,
						Garletor.Core.Globalization.ConfirmationLevel.Draft,
						Garletor.Core.Globalization.ConfirmationLevel.RejectedTranslation,
						Garletor.Core.Globalization.ConfirmationLevel.RejectedSignOff
					};
				}

				if ( IsAlignFile() )
				{
					_importer.ImportSettings.ConfirmationLevels = new[] {
						Garletor.Core.Globalization.ConfirmationLevel.Translated,
						Garletor.Core.Globalization.ConfirmationLevel.ApprovedTranslation,
						Garletor.Core.Globalization.ConfirmationLevel.ApprovedSignOff,
						Garletor.Core.Globalization.ConfirmationLevel.Draft
					};
				}
				var tmUserSettings = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<GeneralTranslationMemorySettings>();
				// The TU user is overridden only when the configured file-based TM user name
				// equals the Windows user id.
				_importer.ImportSettings.OverrideTuUserIdWithCurrentContextUser = tmUserSettings.FileBasedTmUserName.Value == UserHelper.WindowsUserId;
				_importer.TranslationMemoryUserIdSetting = tmUserSettings.FileBasedTmUserName.Value;
				// Attached before Import so every batch reports progress and can stop the import.
				// It is detached in finally.
				_importer.BatchImported += Importer_BatchImported;
				_importer.FileTypeManager = StudioPluginManager.Resolve<IDefaultFilterManagerProvider>().DefaultFilterManager;

				_importer.Import( _importFile );
				if ( _waitForServerImportToFinish )
					WaitForServerImportToFinish();
				// Each job writes only its own index, which must lie within ImportStatistics.
				_data.ImportStatistics[_index] = _importer.Statistics;
				ProcessImportResults( _importer.Statistics );
				return;
			}
			catch ( OneOrMoreFilesNotSupportedException ex )
			{
				throw new Exception( StringResources.TranslationMemoryImportWizard_LegacyFile, ex );
			}
			catch ( Exception ex )
			{
				throw new Exception( StringResources.TranslationMemoryImportWizard_ImportingPage_ImportFailed, ex );
			}
			finally
			{
				if ( _importer != null )
				{
					_importer.BatchImported -= Importer_BatchImported;
					_importer.ImportSettings.ConfirmationLevels = savedConfirmationLevels;
				}
			}
		}

		private void WaitForServerImportToFinish()
		{
			bool finished;
			// The deadline is fixed once, before polling starts. Between polls a waiting message
			// is reported, then the thread sleeps for the polling interval.
			var end = DateTime.Now.AddMinutes( Configuration.TmxImportTimeoutInMinutes );
			do
			{
				var status = _importer.GetServerImportStatus();
				// && binds tighter than ||, so passing the deadline ends the wait whatever the
				// status is.
				finished = status != ServerImportStatus.Submitted
						   && status != ServerImportStatus.InProgress
						   || DateTime.Now > end;
				if ( !finished )
				{
					ProcessImportResults();
					Thread.Sleep( Configuration.GSServicePollingIntervalInMilliseconds );
				}
			} while ( !finished && !_context.CancelRequested );
		}

		private void Importer_BatchImported( object sender, BatchImportedEventArgs e )
		{
			// ProcessImportResults returns true here, so in practice only a cancel request sets
			// e.Cancel and stops the import after this batch.
			if ( !ProcessImportResults( e.Statistics ) || _context.CancelRequested )
			{
				e.Cancel = true;
			}
		}

		private bool ProcessImportResults( ImportStatistics results = null )
		{
			string resultsMessage;
			// With statistics, the counters are refreshed and shown as read, imported and errors.
			// Without statistics, the message depends on whether server-wait mode is on.
			if ( results != null )
			{
				_errors = results.Errors;
				_imported = results.TotalImported;
				_read = results.TotalRead;
				resultsMessage = string.Format( StringResources.TranslationMemoryImportWizard_ImportingPage_Status, _read, _imported, _errors );
			}
			else if(!_waitForServerImportToFinish)
				resultsMessage = StringResources.TranslationMemoryImportWizard_ImportingPage_TmServiceStatus;
			else
				resultsMessage = StringResources.TranslationMemoryImportWizard_ImportingPage_WaitForServer;

			_context.ReportProgress( resultsMessage );
			return true;
		}
	}
}
