/*
 * Backs the complete-task dialog by wrapping each outcome in a radio model and tracking the
 * checked one as SelectedOutcome. It requires a comment when that outcome demands one, and closes
 * the window with a true DialogResult when Complete runs. Each change to SelectedOutcome or
 * Comment re-runs validation and raises CanFinish, which is true only while there are no
 * validation errors.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Platform.UI.Command;

namespace Garletor.TranslationStudio.LanguageCloud.CompleteTask
{
	public class CompleteTaskWindowViewModel : ValidationViewModelBase, ICompleteTaskWindowViewModel 
	{
		private Window _window;
		private readonly string _title;
		private readonly string _information;
		protected readonly ICollection<CustomOutcomeModel> _taskOutcomes;
	

		public CompleteTaskWindowViewModel(string title, string information, ICollection<CustomOutcomeModel> taskOutcomes)
		{
			_title = title;
			_information = information;
			_taskOutcomes = taskOutcomes;
		
			CompleteCommand = new RelayCommand(OnCompleteCommand);
			TaskOutcomesRadioModels = new ObservableCollection<OutcomeRadioModel>(_taskOutcomes.Select(o =>
			{
				var model = new OutcomeRadioModel
				{
					Model = o,
					IsChecked = o.IsDefault,
					DisplayName = OutcomeDisplay.GetTranslatedResource(o.Outcome)
				};
				// Subscribed after IsChecked is set in the initializer, so building the list
				// raises no change events. The ObservableCollection constructor enumerates this
				// Select immediately.
				model.PropertyChanged += Model_PropertyChanged;

				return model;
			}));

			// Throws if no outcome has IsDefault true. The default also seeds validation: a
			// default outcome with IsCommentRequired true and no comment yet leaves CanFinish
			// false until text is typed.
			SelectedOutcome = _taskOutcomes.First(o => o.IsDefault.GetValueOrDefault());
			Validate();
		}

		private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(OutcomeRadioModel.IsChecked):
					SelectedOutcome = TaskOutcomesRadioModels.First(r => r.IsChecked.HasValue && r.IsChecked.Value).Model;
					break;
			}
		}

		public ICommand CompleteCommand { get; }

		/// <summary>
		/// Requires SetWindow to have run first, which CompleteTaskWindow.SetData does. Setting
		/// DialogResult closes the modal window.
		/// </summary>
		private void OnCompleteCommand() => _window.DialogResult = true;

		public string Title => _title;

		public string Information => _information;

		public string Outcome => StringResources.CompleteTask_Outcome;

		public string CommentsLabel => StringResources.CompleteTask_Comments;

		public string OkBtnText => StringResources.CompleteTask_BtnOk;

		public string CancelBtnText => StringResources.CompleteTask_BtnCancel;

		public ICollection<OutcomeRadioModel> TaskOutcomesRadioModels { get; private set; }

		/// <summary>
		/// The outcome choice is shown only when there are at least two outcomes.
		/// </summary>
		public bool ShowOutcomes => TaskOutcomesRadioModels.Count > 1;

		public CustomOutcomeModel SelectedOutcome
		{
			get => Get(() => SelectedOutcome);
			set
			{
				Set(() => SelectedOutcome, value);
				Validate();
				OnPropertyChanged(nameof(CanFinish));
			}
		}

		[CustomValidation(typeof(CompleteTaskWindowViewModel), nameof(ValidateComments))]
		public string Comment
		{
			get => Get(() => Comment);
			set
			{
				Set(() => Comment, value);
				Validate();
				OnPropertyChanged(nameof(CanFinish));
			}
		}

		public static ValidationResult ValidateComments(object a, ValidationContext context)
		{
			var model = context.ObjectInstance as CompleteTaskWindowViewModel;
			return (model != null && string.IsNullOrWhiteSpace(model.Comment) && model.SelectedOutcome.IsCommentRequired) 
				? new ValidationResult(StringResources.CompleteTask_CommentsMandatory) 
				: ValidationResult.Success;
		}

		[DependsUpon(nameof(Comment))] 
		[DependsUpon(nameof(SelectedOutcome))] 
		public bool CanFinish => !HasErrors;

		public void SetWindow(Window window) => _window = window;
	}
}
