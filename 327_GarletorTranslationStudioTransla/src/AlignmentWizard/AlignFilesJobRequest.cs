using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// The alignment wizard's job for one document and its translation: aligns them into an alignment file in the
	/// wizard's output folder (a temporary one when it has none) and, unless the wizard only generates alignment files,
	/// imports the aligned pairs that are confirmed or of the alignment quality the import settings ask into the
	/// wizard's language direction.
	/// </summary>
	internal class AlignFilesJobRequest : AbstractJobRequest
	{
		private readonly IAlignmentWizardData _data;
		private readonly AlignmentFilePair _filePair;
		private IJobExecutionContext _context;

		public AlignFilesJobRequest(IAlignmentWizardData data, AlignmentFilePair filePair)
			: base(Path.GetFileName(filePair.LeftFilePath), true)
		{
			_data = data;
			_filePair = filePair;
		}

		/// <summary>
		/// The results of the import of the aligned pairs into the memory, one a unit; none when only the alignment
		/// file is generated.
		/// </summary>
		public ImportResult[] ImportResults { get; private set; } = new ImportResult[0];

		public override void Execute(IJobExecutionContext context)
		{
			_context = context;
			ITranslationMemoryLanguageDirection languageDirection = _data.TmLanguageDirection.LanguageDirection;
			var alignmentService = new AlignmentService(StudioPluginManager.Resolve<IDefaultFilterManagerProvider>().DefaultFilterManager,
				LanguageRegistryApi.Instance.CultureMetadataManager);
			var settings = new AlignmentSettings(languageDirection.SourceLanguage.Name, languageDirection.TargetLanguage.Name)
			{
				AlignmentMode = AlignmentMode.AutomaticAlignment,
				ResourceDataAccessor = (_data.TranslationMemory as ISupportPlaceables)?.LanguageResourceBundles.ResourceDataAccessor
			};
			bool keepAlignmentFile = !string.IsNullOrEmpty(_data.AlignmentOutputFolder);
			string alignmentFilePath = keepAlignmentFile
				? Path.Combine(_data.AlignmentOutputFolder, Path.GetFileNameWithoutExtension(_filePair.LeftFilePath) + ".sdlalign")
				: Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdlalign");
			try
			{
				alignmentService.Align(_filePair.LeftFilePath, _filePair.RightFilePath, alignmentFilePath, AlignmentFileFormat.GarletorAlign3, settings, null,
					Progress, null);
				if (_data.GenerateAlignmentFiles)
				{
					return;
				}
				var package = alignmentService.ImportGarletorAlignPackage(alignmentFilePath, null, true, null, null);
				List<TranslationUnit> units = alignmentService.CreateTranslationUnits(package, _data.ImportSettings.AlignmentQuality ?? 0);
				if (units.Count > 0)
				{
					ImportResults = languageDirection.AddTranslationUnits(units.ToArray(), _data.ImportSettings);
				}
				if (package.AlignedBilingualFilePath != null && File.Exists(package.AlignedBilingualFilePath))
				{
					File.Delete(package.AlignedBilingualFilePath);
				}
			}
			finally
			{
				if (!keepAlignmentFile && File.Exists(alignmentFilePath))
				{
					File.Delete(alignmentFilePath);
				}
			}
		}

		private void Progress(object sender, AlignmentProgressEventArgs e)
		{
			_context?.ReportProgress(e.Progress);
		}
	}
}
