/*
 * Asks the user how to finish a manual task. If the task can run locally and the service reports
 * at least one applicable outcome, it shows a CompleteTaskWindowViewModel in a modal dialog and,
 * on confirmation, copies the chosen outcome and comment into the caller's userChoices. Every
 * other path returns false and leaves userChoices untouched.
 */
using System.Threading.Tasks;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.ProjectApi;
using Garletor.Platform.Interfaces.Services;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using IWindow = Garletor.Platform.Interfaces.UI.IWindow<Garletor.TranslationStudio.LanguageCloud.CompleteTask.ICompleteTaskWindowViewModel>;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask 
{
	public class CompleteTaskUserInput : ICompleteTaskUserInput 
	{
		private readonly IDisplayService _displayService;

		public CompleteTaskUserInput(IDisplayService displayService) => _displayService = displayService;

		public async Task<bool> CollectInputAsync(IStudioBFFService studioBFFService, IManualTask task, ISelectedOutcome userChoices) 
		{			
			if (!task.IsLocallyExecutable) return false;

			var title = string.Format(StringResources.CompleteTask_Title_General, task.Name);
			var information = string.Format(StringResources.CompleteTask_Instructions_General, task.Name);
			// ConfigureAwait(true) resumes on the captured context, so the dialog below is created
			// there. A null response or null Items both give null here, which the next check
			// rejects.
			var taskOutcomes = (await studioBFFService.GetTaskApplicableOutcomesAsync(task.Id.ToString()).ConfigureAwait(true))?.Items;

			if (taskOutcomes is not {Count: > 0})
			{
				return false;
			}

			var completeTaskWindowViewModel = new CompleteTaskWindowViewModel(title, information, taskOutcomes);
			var dialogResult = _displayService.ShowDialog<IWindow, ICompleteTaskWindowViewModel>(completeTaskWindowViewModel);

			// A null or false dialog result, from cancelling or closing the window, counts as no
			// choice.
			if (dialogResult != true) return false;

			userChoices.Outcome  = completeTaskWindowViewModel.SelectedOutcome.Outcome;
			userChoices.Comment = completeTaskWindowViewModel.Comment;

			return true;
		}
		
	}
}
