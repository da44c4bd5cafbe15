using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	/// <summary>
	/// The batch retrofit task (update from a reviewed target file): it works on the bilingual target files of a
	/// project, whose reviewed copies it aligns and brings back.
	/// </summary>
	public static class RetrofitBatchTaskUtil
	{
		private const string RetrofitTaskTemplateId = "Garletor.ProjectApi.AutomaticTasks.Retrofit";

		/// <summary>
		/// Whether the template is the retrofit task or a sequence that holds it.
		/// </summary>
		public static bool ContainRetrofitTask(ITaskTemplate taskTemplate)
		{
			if (taskTemplate == null)
			{
				return false;
			}
			var templates = taskTemplate is IComplexTaskTemplate complexTemplate
				? complexTemplate.SubTaskTemplates
				: new[] { taskTemplate };
			return templates.Any(template => template.Id == RetrofitTaskTemplateId);
		}

		/// <summary>
		/// A file can be retrofitted when it is a target language file in its bilingual form.
		/// </summary>
		public static bool IsFileValidForRetrofit(ITranslatableFile file)
		{
			return !file.IsSource && file.TaskFileType == TaskFileType.BilingualTarget;
		}

		/// <summary>
		/// Returns the files (the project's files for the task when none are given) that can be retrofitted, and
		/// adds the others to <paramref name="invalidFiles"/>.
		/// </summary>
		public static List<ITranslatableFile> RemoveInvalidFilesForRetrofit(IProject project, ITranslatableFile[] files,
			List<ITranslatableFile> invalidFiles, ITaskTemplate taskTemplate)
		{
			var validFiles = new List<ITranslatableFile>();
			foreach (var file in files ?? project.GetTranslatableFilesForTask(taskTemplate))
			{
				if (IsFileValidForRetrofit(file))
				{
					validFiles.Add(file);
				}
				else
				{
					invalidFiles.Add(file);
				}
			}
			return validFiles;
		}

		/// <summary>
		/// Whether the run's retrofit leaves its alignment for the user to review before the file is edited: the task
		/// holds the retrofit and the project's retrofit settings pause to review the reverse alignment (the final page
		/// then offers the alignment).
		/// </summary>
		public static bool RequireAlignmentReview(IBatchProcessingSharedData data)
		{
			return data != null && ContainRetrofitTask(data.TaskTemplate) &&
				data.Project.Settings.GetSettingsGroup<RetrofitSettings>().PauseToReviewReverseAlignment.Value;
		}

		/// <summary>
		/// Tells the user that none of the files can be retrofitted.
		/// </summary>
		public static void PromptNoValidFiles()
		{
			GlobalServices.MessageService.ShowWarning(StringResources.RetrofitWizard_NoValidFiles, StringResources.RetrofitWizard_NoValidFiles_Title);
		}
	}
}
