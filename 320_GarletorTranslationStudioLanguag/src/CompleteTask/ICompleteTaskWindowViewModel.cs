/*
 * View model for the complete-task dialog: button and label texts, an optional comment, a selected
 * outcome offered through radio models when outcomes are shown, and a command that completes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
    public interface ICompleteTaskWindowViewModel
    {
        string CancelBtnText { get; }

        bool CanFinish { get; }

        string Comment { get; set; }

        string CommentsLabel { get; }

       ICommand CompleteCommand { get; }
      
        string Information { get; }

        string OkBtnText { get; }

        string Outcome { get; }

        CustomOutcomeModel SelectedOutcome { get; set; }

        bool ShowOutcomes { get; }

        ICollection<OutcomeRadioModel> TaskOutcomesRadioModels { get; }

        string Title { get; }
        
        /// <summary>
        /// Hands the view model the WPF window that hosts it.
        /// </summary>
        void SetWindow(Window window);
    }
}
