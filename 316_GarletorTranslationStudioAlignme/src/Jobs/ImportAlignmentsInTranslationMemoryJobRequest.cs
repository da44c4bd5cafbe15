using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Action = Garletor.LanguagePlatform.TranslationMemory.Action;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
	/// <summary>
	/// Job that imports the aligned pairs of a session into a translation memory's language direction: every alignment
	/// that joins segments on both sides and is confirmed, or scores at least the import settings' alignment quality,
	/// becomes a translation unit of the segments as the editor now holds them. When it ends it says how many units
	/// went in.
	/// </summary>
	internal class ImportAlignmentsInTranslationMemoryJobRequest : AlignmentJobRequest
	{
		private readonly IAlignmentSession _session;
		private readonly ITranslationMemoryLanguageDirection _languageDirection;
		private readonly ImportSettings _importSettings;
		private readonly IAlignmentEditorService _service;

		public ImportAlignmentsInTranslationMemoryJobRequest(IAlignmentSession session, ITranslationMemoryLanguageDirection languageDirection,
			ImportSettings importSettings, IAlignmentEditorService service)
			: base(StringResources.ImportAlignmentsInTranslationMemoryJobRequest_Name, true)
		{
			Validation.NotNull(session, "session");
			Validation.NotNull(languageDirection, "languageDirection");
			Validation.NotNull(service, "service");
			_session = session;
			_languageDirection = languageDirection;
			_importSettings = importSettings ?? new ImportSettings();
			_service = service;
			_filePath = session.GarletorAlignFilePath;
			_errorTextTemplate = StringResources.AlignmentJobFailedToImportFile;
		}

		/// <summary>
		/// The units made of the alignments.
		/// </summary>
		public int TotalUnits { get; private set; }

		/// <summary>
		/// The units the memory took (added, merged with or overwriting its own).
		/// </summary>
		public int ImportedUnits { get; private set; }

		public override void ExecuteJob(IJobExecutionContext context)
		{
			GarletorAlignPackage package = new GarletorAlignPackage
			{
				AlignmentSettingsInfo = _session.GarletorAlignPackage.AlignmentSettingsInfo,
				ParagraphUnit = _session.Document != null
					? AlignmentHelper.GetParagraphUnitFromBilingualDocument(_session.Document)
					: _session.GarletorAlignPackage.ParagraphUnit,
				Alignments = _session.AlignmentList ?? _session.GarletorAlignPackage.Alignments
			};
			List<TranslationUnit> units = _service.AlignmentService.CreateTranslationUnits(package, _importSettings.AlignmentQuality ?? 0);
			TotalUnits = units.Count;
			if (units.Count == 0)
			{
				return;
			}
			ImportResult[] results = _languageDirection.AddTranslationUnits(units.ToArray(), _importSettings);
			ImportedUnits = results.Count(r => r != null && (r.Action == Action.Add || r.Action == Action.Merge || r.Action == Action.Overwrite));
			context?.ReportProgress(100);
		}

		public override void AfterJobExecute(IJob job)
		{
			IMessageService messageService = GlobalServices.MessageService;
			if (TotalUnits == 0 || ImportedUnits == 0)
			{
				messageService?.ShowInformation(StringResources.AlignmentImportJobCompletedNoTUs);
			}
			else if (ImportedUnits < TotalUnits)
			{
				messageService?.ShowInformation(string.Format(StringResources.AlignmentImportJobCompletedPartial, ImportedUnits, TotalUnits));
			}
			else
			{
				messageService?.ShowInformation(string.Format(StringResources.AlignmentImportJobCompletedSuccesfull, ImportedUnits));
			}
		}
	}
}
