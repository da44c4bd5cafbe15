/*
 * For each bilingual file, builds an export folder and review document path from the review task
 * settings, applies the overwrite rule, and adds a FileReaderProcessor that writes the review
 * document. ConfigureConverter returns without adding that processor when the folder cannot be
 * created, the path is empty, or the file exists and overwriting is off. FileComplete then finds
 * the processor by the translatable file's Guid and warns when no segment was translated; when no
 * processor was added, nothing is reported.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor;
using Garletor.ProjectApi;
using Garletor.ProjectApi.AutomaticTasks.MelsaRia;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

using GarletorXliffConvertorSettings = Garletor.FileTypeSupport.Utilities.GarletorXliffConvertor.GarletorXliffConvertorSettings;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia
{
	/// <summary>
	/// Automatic task that exports a bilingual file to a review document
	/// </summary>
	[AutomaticTask(Id = "Garletor.ProjectApi.AutomaticTasks.ExportForReview",
		Name = "ExportBDX_Name",
		Description = "ExportBDX_Desc",
		GeneratedFileType = TaskFileType.MultiFile)]
	[SupportedFileType(TaskFileType.BilingualFile)]
	[RequiresSettingsPage("BatchProcessing_ExportForReview")]
	public class ExportToBilingualFileTask : AbstractContentProcessorTaskImplementation
	{
		public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			base.ConfigureConverter(executingTaskFile, multiFileConverter);

			var settings = executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ExportForReviewTaskSettings>();

			var exportFolder = GetExportFolder(executingTaskFile, settings);
			// Null here means the folder could not be created and the error was already reported.
			if (string.IsNullOrEmpty(exportFolder))
			{
				return;
			}

			CheckCancel();

			var bilingualReviewDocumentPath = GetBilingualReviewDocumentPath(executingTaskFile, exportFolder, settings);
			if (string.IsNullOrEmpty(bilingualReviewDocumentPath))
			{
				return;
			}

			// With overwrite on, the existing file gets a warning and export goes ahead; with it
			// off, an error is reported and no processor is added.
			if (File.Exists(bilingualReviewDocumentPath))
			{
				if (settings.OverwriteExisting)
				{
					Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name, string.Format(StringResources.ExportForExternalReviewTask_ExportFileOverwritten, bilingualReviewDocumentPath), MessageLevel.Warning);
				}
				else
				{
					// export file already exists and the user chose not to overwrite -> bail out
					Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name, string.Format(StringResources.ExportForExternalReviewTask_ExportFileAlreadyExists, bilingualReviewDocumentPath), MessageLevel.Error);
					return;
				}
			}

			var settingsAndWarnings = Helpers.GetGarletorXliffConvertorSettings(settings, bilingualReviewDocumentPath);

			multiFileConverter.AddBilingualProcessor(new FileReaderProcessor(settingsAndWarnings, executingTaskFile));
		}

		private string GetExportFolder(IExecutingTaskFile executingTaskFile, ExportForReviewTaskSettings exportForReviewTaskSettings)
		{
			var exportFolder = (string)exportForReviewTaskSettings.Location; ;
			if (string.IsNullOrEmpty(exportFolder))
			{
				exportFolder = ExportForReviewTaskSettings.GetDefaultExternalReviewFolder(executingTaskFile);
			}

			// The layout is base folder, then language ISO code, then the file's folder in the
			// project: base "C:\Review", code "de" and folder "Docs" give "C:\Review\de\Docs".
			exportFolder = Path.Combine(exportFolder, executingTaskFile.LocalizableFile.Language.IsoAbbreviation);
			exportFolder = Path.Combine(exportFolder, executingTaskFile.LocalizableFile.FolderInProject);

			try
			{
				if (!Directory.Exists(exportFolder))
				{
					Directory.CreateDirectory(exportFolder);
				}
			}
			catch (Exception e)
			{
				// Any failure while creating the folder is reported with its exception, and null
				// tells the caller to skip this file.
				Task.ReportMessage(StringResources.ExportForExternalReviewTask_Name, string.Format(StringResources.ExportForExternalReviewTask_ErrorCreatingExportFolder, e.Message, exportFolder), MessageLevel.Error, e);
				return null;
			}

			return exportFolder;
		}

		private string GetBilingualReviewDocumentPath(IExecutingTaskFile executingTaskFile, string exportFolder, ExportForReviewTaskSettings settings)
		{
			var currentFilename = executingTaskFile.LocalizableFile.CurrentFilename;
			// The name is prefix, current file name cut at its last ".sdlxliff", then the review
			// extension: prefix "R_" and "Guide.docx.sdlxliff" give "R_Guide.docx" plus the
			// extension. A name without ".sdlxliff" makes LastIndexOf return -1, and Substring
			// then throws.
			var exportFilename = $"{settings.FileNamePrefix.Value}{currentFilename.Substring(0, currentFilename.LastIndexOf(".sdlxliff"))}{ExportForReviewTaskSettings.ExternalReviewFileTypeExtension}";
			return Path.Combine(exportFolder, exportFilename);
		}

		public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			var fileReader = GetFileReader(executingTaskFile, multiFileConverter);
			// The reader is null when ConfigureConverter returned early for this file.
			if (fileReader != null && fileReader.TranslatedSegmentCount == 0)
			{
				var exportWarning = string.Format(StringResources.ExporttWarning_NoTranslation, executingTaskFile.LocalFilePath);
				executingTaskFile.ReportMessage(StringResources.ExportForExternalReviewTask_Name, exportWarning, MessageLevel.Warning);
			}

			return new FileContentProcessingResult(false);
		}

		private FileReader GetFileReader(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
		{
			// Matching on the Guid picks the processor added for this file from all bilingual
			// processors of the converter.
			return multiFileConverter.GetBilingualProcessors().OfType<FileReaderProcessor>().FirstOrDefault(
				fileProcessor => fileProcessor.TaskFileGuid.Equals(executingTaskFile.TranslatableFile.Guid));
		}

		internal class FileReaderProcessor : FileReader
		{
			public Guid TaskFileGuid { get; private set; }

			public FileReaderProcessor(GarletorXliffConvertorSettings settings, IExecutingTaskFile executingTaskFile) : base(settings)
			{
				// A missing translatable file gives Guid.Empty.
				TaskFileGuid = executingTaskFile.TranslatableFile?.Guid ?? Guid.Empty;
			}
		}
	}
}
