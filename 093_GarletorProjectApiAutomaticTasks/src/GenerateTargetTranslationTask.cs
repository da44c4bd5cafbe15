using System;
using System.IO;

using Garletor.Desktop.Logger;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
	/// <summary>
	/// Automatic Task that generates a Target Translation file using converted output files.
	/// </summary>
	[AutomaticTask(Id = "Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation",
		Name = "Generate_Target_Translation_Name", Description = "Generate_Target_Translation_Description",
		GeneratedFileType = TaskFileType.Translatable)]
	[SupportedFileType(TaskFileType.BitextTarget)]
	internal class GenerateTargetTranslationTask : NativeFileGenerator
	{
		private ILog _log = LoggerFactory.GetLogger(typeof(GenerateTargetTranslationTask).Name);

		public GenerateTargetTranslationTask() : base(true)
		{
		}

		/// <summary>
		/// Initializes the task and configures it to not transfer the input files to the follow up task.
		/// </summary>
		/// <param name="task">Any task info you want to provide for the current task.</param>
		public override void InitializeTask(IExecutingAutomaticTask task)
		{
			base.InitializeTask(task);
			// The inputs are bitext files; only the uploaded translatable versions are handed to
			// the follow-up task.
			task.TransferInputFilesToFollowUpTask = false;
		}

		/// <summary>
		/// Updates the translatable File.
		/// </summary>
		/// <param name="executingTaskFile">The task file.</param>
		protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
		{
			// Checked before and after the base step so a cancel request stops work before
			// generation starts.
			CheckCancel();
			base.ProcessFile(executingTaskFile);

			CheckCancel();

			try
			{
				ITranslatableFile translatableFile = executingTaskFile.TranslatableFile;
				if (translatableFile == null)
				{
					// With no translatable file there is nothing to generate, so the input file is
					// passed on unchanged to keep the follow-up chain intact.
					executingTaskFile.Complete();
					base.ExecutingAutomaticTask.AddFollowUpTaskFile(executingTaskFile.ProjectFile, executingTaskFile.Purpose);
					return;
				}

				GenerateFiles();
			}
			catch (CancelException)
			{
			}
			catch (Exception ex)
			{
				_log.Error(ex.Message + "\r\n" + ex.StackTrace);
				throw;
			}
		}

		/// <summary>
		/// Takes the outputted file and upload it to the server.
		/// </summary>
		/// <param name="executingTaskFile">The task file.</param>
		protected override void UploadFile(IExecutingTaskFile executingTaskFile)
		{
			// Runs once per generated file; entries without a translatable file are skipped and
			// not handed on.
			ProcessGeneratedFiles((translatableFile, fileInfo, updateRevisions) =>
			{
				if (translatableFile != null)
				{
					using (FileStream stream = new FileStream(fileInfo.GeneratedFilePath, FileMode.Open))
					{
						// Each upload becomes a new version timestamped with local time; the
						// stream is closed before the file is queued for the follow-up task.
						translatableFile.UploadNewVersion(stream, fileInfo.FileName, DateTime.Now, null, updateRevisions);
					}

					base.ExecutingAutomaticTask.AddFollowUpTaskFile(translatableFile, FilePurpose.Output);
				}
			});
		}
	}
}
