using System;
using System.Collections.Generic;
using Garletor.Core.Api.Events;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.IO.Streams;
using Garletor.LanguagePlatform.IO.TMX;
using Garletor.LanguagePlatform.TranslationMemory;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Imports the units of a TMX file (.tmx, or gzip-compressed .tmx.gz) into a translation memory's
	/// language direction, in batches of <see cref="ChunkSize"/> units; after each batch
	/// <see cref="BatchImported"/> reports the statistics so far and may cancel the rest. Units in other
	/// language directions are passed over. The import is done when <see cref="Import"/> returns, on a server
	/// memory too (<see cref="GetServerImportStatus"/>).
	/// </summary>
	public class TranslationMemoryImporter : ITranslationMemoryImporter
	{
		public const int DefaultChunkSize = 25;

		private readonly ITranslationMemoryLanguageDirection _languageDirection;

		public TranslationMemoryImporter(ITranslationMemoryLanguageDirection languageDirection)
		{
			_languageDirection = languageDirection ?? throw new ArgumentNullException(nameof(languageDirection));
			ImportSettings = new ImportSettings();
			Statistics = new ImportStatistics();
			ChunkSize = DefaultChunkSize;
		}

		public event CancelEventHandler<BatchImportedEventArgs> BatchImported;

		public ImportSettings ImportSettings { get; set; }

		public ImportStatistics Statistics { get; private set; }

		/// <summary>The number of units sent to the memory at a time.</summary>
		public int ChunkSize { get; set; }

		/// <summary>
		/// The file type manager that bilingual documents would be read through. This importer reads TMX files
		/// only (a document is refused with <see cref="OneOrMoreFilesNotSupportedException"/>), so it is kept for
		/// the callers that hand it over and not read.
		/// </summary>
		public IFileTypeManager FileTypeManager { get; set; }

		/// <summary>
		/// The user a file-based memory records the imported units under when the import settings override
		/// their users (<see cref="ImportSettings.OverrideTuUserIdWithCurrentContextUser"/>); null keeps the
		/// memory's user.
		/// </summary>
		public string TranslationMemoryUserIdSetting { get; set; }

		private ServerImportStatus _importStatus = ServerImportStatus.NotSubmitted;

		/// <summary>
		/// Where the last import stands: in progress while <see cref="Import"/> runs, then completed, cancelled
		/// (by a <see cref="BatchImported"/> handler) or failed.
		/// </summary>
		public ServerImportStatus GetServerImportStatus()
		{
			return _importStatus;
		}

		public void Import(string pathToFile)
		{
			if (string.IsNullOrEmpty(pathToFile))
				throw new ArgumentNullException(nameof(pathToFile));
			if (!IsTmxFile(pathToFile))
			{
				// Bilingual documents are imported through the file type framework's filters, which
				// this importer does not read.
				throw new OneOrMoreFilesNotSupportedException("Only TMX files (.tmx, .tmx.gz) can be imported: " + pathToFile);
			}

			if (TranslationMemoryUserIdSetting != null && ImportSettings.OverrideTuUserIdWithCurrentContextUser
				&& _languageDirection.TranslationProvider is FileBasedTranslationMemory fileBasedTranslationMemory)
			{
				fileBasedTranslationMemory.UserName = TranslationMemoryUserIdSetting;
			}
			_importStatus = ServerImportStatus.InProgress;
			try
			{
				ImportFile(pathToFile);
			}
			catch
			{
				_importStatus = ServerImportStatus.Failed;
				throw;
			}
		}

		private void ImportFile(string pathToFile)
		{
			Statistics = new ImportStatistics();
			TUStreamContext context = new TUStreamContext(_languageDirection.SourceLanguage, _languageDirection.TargetLanguage);
			TMXReaderSettings readerSettings = new TMXReaderSettings(context, ImportSettings.PlainText, !ImportSettings.CheckMatchingSublanguages, true)
			{
				CleanupMode = ImportSettings.TUProcessingMode
			};
			using (TMXReader reader = new TMXReader(pathToFile, readerSettings))
			{
				List<TranslationUnit> batch = new List<TranslationUnit>();
				for (Event e = reader.Read(); e != null; e = reader.Read())
				{
					TUEvent tu = e as TUEvent;
					if (tu == null)
						continue;
					batch.Add(tu.TranslationUnit);
					if (batch.Count >= ChunkSize && !ImportBatch(batch))
					{
						_importStatus = ServerImportStatus.Cancelled;
						return;
					}
				}
				bool finished = batch.Count == 0 || ImportBatch(batch);
				_importStatus = finished ? ServerImportStatus.Completed : ServerImportStatus.Cancelled;
			}
		}

		/// <summary>Adds the batch and counts its results; false when the handler cancels the import.</summary>
		private bool ImportBatch(List<TranslationUnit> batch)
		{
			ImportResult[] results = _languageDirection.AddTranslationUnits(batch.ToArray(), ImportSettings);
			Statistics.TotalRead += batch.Count;
			foreach (ImportResult result in results)
			{
				if (result == null)
					continue;
				if (result.Action == Action.Error)
					Statistics.Errors++;
				else if (result.Action == Action.Add || result.Action == Action.Merge || result.Action == Action.Overwrite)
					Statistics.TotalImported++;
			}
			batch.Clear();

			BatchImportedEventArgs args = new BatchImportedEventArgs(Statistics);
			BatchImported?.Invoke(this, args);
			return !args.Cancel;
		}

		private static bool IsTmxFile(string path)
		{
			return path.EndsWith(".tmx", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".tmx.gz", StringComparison.OrdinalIgnoreCase);
		}
	}
}
