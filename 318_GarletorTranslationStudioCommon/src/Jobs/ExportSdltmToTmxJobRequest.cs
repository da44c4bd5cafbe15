using System.IO;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.Jobs
{
	/// <summary>
	/// Exports the units of a memory's language direction that pass the filter (all without one) to a TMX file
	/// through the memory's exporter, reporting how many are written and stopping when cancelled. The exporter writes
	/// its one TMX whatever <see cref="TranslationUnitFormat"/> is asked for. When the export writes no unit, the
	/// size check given is told so.
	/// </summary>
	public class ExportSdltmToTmxJobRequest : AbstractJobRequest
	{
		private readonly ITranslationMemoryLanguageDirection _languageDirection;
		private readonly string _exportFilePath;
		private readonly FilterExpression _filter;
		private readonly TmSizeCheckFailedDelegate _tmSizeCheckFailed;

		public ExportSdltmToTmxJobRequest(ITranslationMemoryLanguageDirection languageDirection, string exportFilePath, FilterExpression filter,
			TmSizeCheckFailedDelegate tmSizeCheckFailed, TranslationUnitFormat format)
			: base(Path.GetFileName(exportFilePath), true)
		{
			_languageDirection = languageDirection;
			_exportFilePath = exportFilePath;
			_filter = filter;
			_tmSizeCheckFailed = tmSizeCheckFailed;
			Format = format;
			ReportsProgress = true;
		}

		/// <summary>The flavour of TMX asked for.</summary>
		public TranslationUnitFormat Format { get; }

		/// <summary>How many units the export wrote.</summary>
		public int ExportedCount { get; private set; }

		public override void Execute(IJobExecutionContext context)
		{
			int total = _languageDirection.GetTranslationUnitCount();
			var exporter = new TranslationMemoryExporter(_languageDirection, _exportFilePath) { Filter = _filter };
			exporter.BatchExported += (sender, e) =>
			{
				ExportedCount = e.TotalExported;
				context.ReportProgress(total == 0 ? 100 : System.Math.Min(100, 100 * e.TotalProcessed / total), string.Format(StringResources.ExportSdltmToTmxJobRequest_Progress, e.TotalExported));
				e.Cancel = context.CancelRequested;
			};
			exporter.Export();
			if (ExportedCount == 0)
			{
				_tmSizeCheckFailed?.Invoke();
			}
		}
	}
}
