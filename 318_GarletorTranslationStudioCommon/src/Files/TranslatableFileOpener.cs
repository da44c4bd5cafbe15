/*
 * Opens translatable files in the editor, either as separate documents or merged into one, after
 * first putting each file into a state the editor can load. Both open methods walk the list once.
 * A file whose latest revision is not bilingual is rolled back to its most recent bilingual
 * revision when one exists. Each file also gets a workflow stage: the one passed in, or a default
 * taken from the last task file assigned to the current user. Only the separate-open path checks
 * merge history and undoes a split on the latest merge entry.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Files
{
	public class TranslatableFileOpener : ITranslatableFileOpener
	{
		private readonly IEditorService _editorService;

		public TranslatableFileOpener(IEditorService editorService)
		{
			_editorService = editorService;
		}

		public void OpenTranslatableFiles(IList<ITranslatableFile> files, WorkflowStage? workflowStage)
		{

			// An empty list returns here, so the editor service is never called.
			if (!files.Any()) return;

			var translatableFiles = new List<ITranslatableFile>();
			var stages = new List<WorkflowStage>();

			foreach (var translatableFile in files)
			{
				var mergedFileHistory = translatableFile.MergedFileHistory;

				// A file with merge history skips the bilingual check below, so only a file that
				// was never merged can be rolled back.
				if (mergedFileHistory.Length > 0)
				{
					var latestMerge = mergedFileHistory[mergedFileHistory.Length - 1];

					if (latestMerge.MergeState == MergeState.Split)
					{
						latestMerge.UnSplit();
					}
				}
				else if (!translatableFile.LatestRevision.IsBilingual)
				{
					HandleNotBilingualFile(translatableFile);
				}

				translatableFiles.Add(translatableFile);
				// One stage is added per file, so stages[i] always belongs to
				// translatableFiles[i].
				stages.Add(workflowStage ?? GetDefaultWorkflowStage(translatableFile));
			}

			_editorService.OpenTranslatableFiles(translatableFiles.ToArray(), stages.ToArray());
		}

		public void OpenTranslatableFilesMerged(IList<ITranslatableFile> files, WorkflowStage? workflowStage)
		{
			if (!files.Any()) return;

			var translatableFiles = new List<ITranslatableFile>();
			// All merged files share one stage; when none is given, the default comes from the
			// first file alone.
			var stage = workflowStage ?? GetDefaultWorkflowStage(files.First());

			foreach (var translatableFile in files)
			{
				if (!translatableFile.LatestRevision.IsBilingual)
				{
					HandleNotBilingualFile(translatableFile);
				}

				translatableFiles.Add(translatableFile);
			}
			
			_editorService.OpenTranslatableFilesMerged(translatableFiles.ToArray(), stage);
		}

		private void HandleNotBilingualFile(ITranslatableFile file)
		{
			var mostRecentBilingualRevision = file.GetMostRecentBilingualRevision();

			// With no bilingual revision to go back to, the file is left as it is and still handed
			// to the editor.
			if (mostRecentBilingualRevision != null)
			{
				file.RollbackToVersion(mostRecentBilingualRevision);
			}
		}

		private WorkflowStage GetDefaultWorkflowStage(ITranslatableFile translatableFile)
		{
			var lastTaskFileAssignedToMe = translatableFile.LastTaskFileAssignedToMe;

			if (lastTaskFileAssignedToMe != null)
			{
				// Only the first template of the task is read, and it is cast to
				// IManualTaskTemplate; a file with no assigned task file falls back to
				// Translation.
				var taskTemplate = (IManualTaskTemplate)lastTaskFileAssignedToMe.Task.TaskTemplates[0];
				return taskTemplate.WorkflowStage;
			}

			return WorkflowStage.Translation;
		}
	}
}
