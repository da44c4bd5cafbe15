/*
 * Exports a task file's translation into an export folder, under a subfolder named by the file's
 * language code, choosing the method from the ExportFileVersion setting. ProcessFile runs the base
 * processing first, then stores the file's settings in the shared _settings field, which the copy
 * helpers read. With Bilingual on a non-Translatable file, it generates native files and copies
 * each one under its original name. With Bilingual on a Translatable file, or any other unmatched
 * setting, it downloads the latest version; BilingualCurrent downloads the most recent bilingual
 * revision. Cancellation ends quietly; other errors are logged and rethrown.
 */
using System;
using System.IO;

using Garletor.Desktop.Logger;

using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
	/// <summary>
	/// Automatic Task that copies the latest translatable file to a specified location.
	/// </summary>
	[AutomaticTask(Id = "Garletor.ProjectApi.AutomaticTasks.GenerateTargetFileLC",
		Name = "GenerateTargetFilesLC_Name", Description = "GenerateTargetFilesLC_Desc",
		GeneratedFileType = TaskFileType.None,
		RestrictedForTaskSequence = true)]
	[SupportedFileType(TaskFileType.BitextTarget)]
	[SupportedFileType(TaskFileType.Translatable)]
	internal class GenerateTargetFileLC : Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation.NativeFileGenerator
	{
		/// <summary>
		/// Assigned per file in ProcessFile, so the copy helpers must only run after GetSettings
		/// has filled it.
		/// </summary>
		private ExportFilesSettings _settings;

		private ILog _log = LoggerFactory.GetLogger(typeof(ExportFilesTask).Name);

		public GenerateTargetFileLC() : base(false)
		{
		}

		/// <summary>
		/// Copies the task file to the export location.
		/// </summary>
		/// <param name="executingTaskFile">The task file.</param>
		protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
		{
			base.ProcessFile(executingTaskFile);

			try
			{
				ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
				if (translatableFile == null)
				{
					// A task file with no translatable file is marked complete without reading
					// settings or exporting anything.
					executingTaskFile.Complete();
					return;
				}

				_settings = GetSettings(executingTaskFile);

				if (_settings.ExportFileVersion.Value == ExportFileVersion.Bilingual)
				{
					if (translatableFile.TaskFileType != TaskFileType.Translatable)
					{
						GenerateFiles();
						ProcessGeneratedFiles((tf, fileInfo, updateRevisions) =>
						{
							// The copy takes the original file's name rather than the generated
							// file's, so a generated temporary file for "docs/a.docx" lands as
							// "a.docx".
							string originalFileName = Path.GetFileName(fileInfo.OriginalFilePath);
							CopyFile(tf, originalFileName, fileInfo.GeneratedFilePath);
						});
                    }
                    else
					{
						CopyLatestVersion();
					}
				}
                    else if (_settings.ExportFileVersion.Value == ExportFileVersion.BilingualCurrent)
				{
					CopyLatestBilingualVersion();
				}
				else
				{
					CopyLatestVersion();
				}

			}
			catch (CancelException)
			{
			}
			catch (Exception ex)
			{
				_log.Error(ex.Message + "\r\n" + ex.StackTrace);
				// Rethrowing with a bare throw keeps the original stack trace after logging.
				throw;
			}
		}


		private void CopyFile(ITranslatableFile translatableFile, string fileName, string sourceFilePath)
		{
			// Example: ExportLocation "C:\Out", IsoAbbreviation "de" and FolderInProject "Manuals"
			// give the target "C:\Out\de\Manuals\a.docx".
			string languageDirectoryPath = Path.Combine((string)_settings.ExportLocation, translatableFile.Language.IsoAbbreviation);
			if (!string.IsNullOrEmpty(translatableFile.FolderInProject))
				languageDirectoryPath = Path.Combine(languageDirectoryPath, translatableFile.FolderInProject);
			string targetFilePath = Path.Combine(languageDirectoryPath, fileName);

			// Creates any missing parent folders and does nothing if the folder already exists.
			Directory.CreateDirectory(languageDirectoryPath);
			// Overwrite is true, so a repeated export replaces the earlier copy.
			File.Copy(sourceFilePath, targetFilePath, true);
		}

		private void CopyLatestVersion()
		{
			// Unlike CopyFile, the project folder is not appended, so these downloads land
			// directly in the language folder.
			string languageDirectoryPath = Path.Combine((string)_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
			ExecutingTaskFile.TranslatableFile.DownloadLatestVersion(languageDirectoryPath);
		}

		private void CopyLatestBilingualVersion()
		{
			string languageDirectoryPath = Path.Combine((string)_settings.ExportLocation, ExecutingTaskFile.TranslatableFile.Language.IsoAbbreviation);
			ExecutingTaskFile.TranslatableFile.GetMostRecentBilingualRevision().Download(languageDirectoryPath);
		}

		private ExportFilesSettings GetSettings(IExecutingTaskFile executingTaskFile)
		{
			return executingTaskFile.TranslatableFile.Settings.GetSettingsGroup<ExportFilesSettings>();
		}
	}
}
