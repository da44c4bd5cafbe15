/*
 * Describes one output memory through three steps, which must run in order. PopulateSetup records
 * the legacy language direction and fills Setup from it. CreateTranslationMemory then passes Setup
 * to the creator and keeps the memory it returns. Import then feeds the legacy file into that
 * memory's language direction. It copies each batch's statistics into the input direction and
 * reports percentage progress, which the handler can cancel.
 */
using System;
using System.IO;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// A file-based translation memory made from one language direction of a legacy memory: set up from the
	/// legacy memory's name, descriptions and fields, created by its creator, then filled with the legacy units
	/// through the memory's importer.
	/// </summary>
	public class OutputTranslationMemory : IOutputTranslationMemory
	{
		public ITranslationMemorySetupOptions Setup { get; } = new TranslationMemorySetupOptions();

		public ITranslationMemory TranslationMemory { get; private set; }

		public IInputLanguageDirectionData InputLanguageDirection { get; private set; }

		public IFileBasedTranslationMemoryCreator TranslationMemoryCreator { get; set; }

		/// <summary>
		/// Stays 0 until PopulateSetup has run.
		/// </summary>
		public int ExpectedTUCount => InputLanguageDirection?.LanguageDirectionData.TranslationUnitCount ?? 0;

		/// <summary>
		/// Sets the memory up for the legacy language direction: the legacy memory's name, description, copyright
		/// and fields, and the direction's languages.
		/// </summary>
		public void PopulateSetup(IInputLanguageDirectionData inputLanguageDirection)
		{
			// A null direction throws before any state changes.
			InputLanguageDirection = inputLanguageDirection ?? throw new ArgumentNullException(nameof(inputLanguageDirection));
			ILegacyTranslationMemorySetup legacySetup = inputLanguageDirection.TranslationMemory.Setup;
			Setup.Name = legacySetup.Name;
			Setup.Description = legacySetup.Description;
			Setup.Copyright = legacySetup.Copyright;
			Setup.LanguageDirection = new LanguagePair(inputLanguageDirection.LanguageDirectionData.SourceLanguage,
				inputLanguageDirection.LanguageDirectionData.TargetLanguage);
			// Clearing first keeps repeated calls from piling up fields.
			Setup.Fields.Clear();
			foreach (Field field in legacySetup.Fields)
			{
				// Each legacy field is carried over by name and value type only.
				Setup.Fields.Add(new Field(field.Name, field.ValueType));
			}
		}

		public void CreateTranslationMemory()
		{
			if (TranslationMemoryCreator == null)
			{
				throw new InvalidOperationException(StringResources.OutputTranslationMemory_ErrorMessage_LocationNotSpecified);
			}

			// Setup is read as it stands at this moment.
			TranslationMemory = TranslationMemoryCreator.CreateEmptyTranslationMemory(Setup);
		}

		public void Import(IInputLanguageDirectionData inputLanguageDirection, EventHandler<ProgressEventArgs> progressHandler)
		{
			if (inputLanguageDirection == null)
			{
				throw new InvalidOperationException(StringResources.OutputTranslationMemory_ErrorMessage_InputLanguagePairsNotSpecified);
			}

			// TranslationMemory is null until CreateTranslationMemory succeeds, and the pair comes
			// from Setup as PopulateSetup left it.
			ITranslationMemoryLanguageDirection languageDirection = TranslationMemory.GetLanguageDirection(Setup.LanguageDirection);
			// The total is taken from the direction passed in, which need not be
			// InputLanguageDirection.
			int total = inputLanguageDirection.LanguageDirectionData.TranslationUnitCount;
			var importer = new TranslationMemoryImporter(languageDirection);
			importer.BatchImported += (sender, e) =>
			{
				ImportStatistics statistics = inputLanguageDirection.ImportStatistics;
				statistics.TotalRead = e.Statistics.TotalRead;
				statistics.TotalImported = e.Statistics.TotalImported;
				statistics.Errors = e.Statistics.Errors;
				// The percentage uses integer division and is capped at 100, with 100 when total
				// is 0. For example, 50 of 200 read gives 25.
				var args = new ProgressEventArgs(total == 0 ? 100 : Math.Min(100, 100 * statistics.TotalRead / total),
					string.Format(StringResources.OutputTranslationMemory_ProgressMessage_ImportingWithTotal, statistics.TotalRead, total));
				progressHandler?.Invoke(this, args);
				// The handler's cancel goes back to the importer, which is how a cancelled
				// progress stops the import.
				e.Cancel = args.Cancel;
			};
			importer.Import(inputLanguageDirection.TranslationMemory.FilePath);
		}
	}
}
