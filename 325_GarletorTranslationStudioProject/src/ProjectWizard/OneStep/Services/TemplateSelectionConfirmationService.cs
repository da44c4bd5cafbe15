/*
 * Makes a multi-select combo box of project templates ask for confirmation before a changed
 * selection reaches its binding. Setting the ConfirmationValueBinding attached property to true
 * hooks ComboBox_SelectionChanged, which picks out the added and removed templates and passes them
 * to ConfirmSelectedTemplate. That method validates the template, checks its target language count
 * against the licence and asks the ConfirmationQuestion through the MessageService value. A Yes
 * pushes the selection to the bound source, and any refusal goes to CancelSelection, which
 * restores the old item. The combo box's Tag is a shared flag that stops the handler from reacting
 * to that restore.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using Garletor.MultiSelectComboBox.Themes.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.MultiSelectComboBox.EventArgs;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Common.Licensing;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.ViewModel;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
	using MultiSelectComboBox = global::Garletor.MultiSelectComboBox.Themes.Generic.MultiSelectComboBox;

    [ExcludeFromCodeCoverage]
	public class TemplateSelectionConfirmationService : DependencyObject
	{
		/// <summary>
		/// Only a change to true attaches the handler, and setting it back to false does not detach
		/// it.
		/// </summary>
		public static readonly DependencyProperty ConfirmationValueBindingProperty =
			DependencyProperty.RegisterAttached("ConfirmationValueBinding", typeof(bool),
				typeof(TemplateSelectionConfirmationService), new PropertyMetadata(false, OnConfirmationValueBindingChanged));

		public static readonly DependencyProperty ConfirmationQuestionProperty =
			DependencyProperty.Register("ConfirmationQuestion", typeof(string), typeof(TemplateSelectionConfirmationService));

		public static readonly DependencyProperty MessageServiceProperty =
			DependencyProperty.Register("MessageService", typeof(IMessageService), typeof(TemplateSelectionConfirmationService));

        public static bool GetConfirmationValueBinding(DependencyObject depObj)
		{
			return (bool)depObj.GetValue(ConfirmationValueBindingProperty);
		}

		public static void SetConfirmationValueBinding(DependencyObject depObj, bool value)
		{
			depObj.SetValue(ConfirmationValueBindingProperty, value);
		}

		public static string GetConfirmationQuestion(DependencyObject depObj)
		{
			return (string)depObj.GetValue(ConfirmationQuestionProperty);
		}

		public static void SetConfirmationQuestion(DependencyObject depObj, string value)
		{
			depObj.SetValue(ConfirmationQuestionProperty, value);
		}

		public static IMessageService GetMessageService(DependencyObject depObj)
		{
			return (IMessageService)depObj.GetValue(MessageServiceProperty);
		}

		public static void SetMessageService(DependencyObject depObj, IMessageService value)
		{
			depObj.SetValue(MessageServiceProperty, value);
		}
		
		private static void OnConfirmationValueBindingChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			if (!(depObj is MultiSelectComboBox comboBox) || (bool)e.NewValue == false) return;

			// The handler unboxes Tag with a bool cast, so any other content is replaced with
			// false first.
			if (!(comboBox.Tag is bool) || comboBox.Tag == null)
			{
				comboBox.Tag = false;
			}

			// Removing before adding keeps a single subscription if the property goes true, false
			// and true again.
			comboBox.SelectedItemsChanged -= ComboBox_SelectionChanged;
			comboBox.SelectedItemsChanged += ComboBox_SelectionChanged;
		}

		/// <summary>
		/// Returns the first element, or null if it is not a ProjectReference. Callers only pass
		/// collections whose Count is above zero.
		/// </summary>
		public static ProjectReference GetItem(ICollection collection)
		{
			var enumerator = collection.GetEnumerator();
			enumerator.MoveNext();
			return enumerator.Current as ProjectReference;
		}

		private static void ComboBox_SelectionChanged(object sender, SelectedItemsChangedEventArgs e)
		{
			var comboBox = sender as MultiSelectComboBox;
			// A true Tag means CancelSelection is rewriting SelectedItems, so those changes are
			// skipped.
			if (comboBox != null && !(bool)comboBox.Tag)
			{
				var dependencyProperty = MultiSelectComboBox.SelectedItemsProperty;
				var bndExp = comboBox.GetBindingExpression(dependencyProperty);
				var messageService = comboBox.GetValue(MessageServiceProperty) as IMessageService;
				var viewModel = comboBox.DataContext as OneStepViewModel;
				ProjectReference newValue = null;

				if (e.Added.Count > 0)
				{
					newValue = GetItem(e.Added);
				}

				// For example, swapping template A for B gives Removed [A] and Added [B], so B is
				// confirmed against A. Removing A with nothing added gives a null newValue.
				if (e.Removed.Count > 0)				
				{
					if (ConfirmSelectedTemplate(newValue, GetItem(e.Removed), comboBox, viewModel, messageService, bndExp))
					{
						comboBox.Tag = false;
					}
					return;
				}

				// This covers an add with no removal. For example, after A was deselected and
				// stored as PreviousSelection, selecting B is confirmed against A.
				if (newValue != null && viewModel.PreviousSelection != null && newValue != viewModel.PreviousSelection)
				{
					if (!ConfirmSelectedTemplate(newValue, viewModel.PreviousSelection, comboBox, viewModel, messageService, bndExp))
					{
						// handles the case when the user cancels the previous selection (which has not been removed (!)) and selects a new one
						return;
					}
				}
				// Clears the re-entrancy flag once the user's change has been handled, so the next
				// user change is confirmed again.
				comboBox.Tag = false;
			}
		}

		/// <summary>
		/// Returns true only when the template passes every check and the user answers Yes.
		/// </summary>
		private static bool ConfirmSelectedTemplate(ProjectReference newValue, ProjectReference oldValue, MultiSelectComboBox comboBox, OneStepViewModel viewModel, IMessageService messageService, BindingExpression bndExp)
		{
			string validationMessage = newValue?.Validate();
			// A pure deselection records the old item so that the next add is confirmed against
			// it, and it leaves the control as it is.
			if (newValue == null)
			{
				viewModel.PreviousSelection = oldValue;
				return false;
			}

			if (string.IsNullOrWhiteSpace(validationMessage))
			{
				if (!LicenseUtils.AllowUnlimitedLanguages)
				{
					// For example, with a licence maximum of 5, a template with 7 default target
					// languages is rejected before any question is asked.
					if (newValue.GetDefaultTargetLanguageCount() >
						GlobalServices.LicensingService.MaxTargetLanguages.Value)
					{
						messageService.ShowWarning(StringResources.ProjectTemplate_InvalidTemplateSettingsTitle,
							StringResources.ProjectTemplate_InvalidTemplateSettingsMessage);
						CancelSelection(comboBox, bndExp, oldValue);
						return false;
					}
				}

				var confirmationQuestion = comboBox.GetValue(ConfirmationQuestionProperty) as string;
				var buttons = messageService.AskYesNoQuestion(confirmationQuestion);

				if (buttons == Buttons.Yes)
				{
					// The bound source receives the new selection only at this point, after the
					// Yes.
					bndExp?.UpdateSource();
					return true;
				}

				CancelSelection(comboBox, bndExp, oldValue);
				return false;
			}

			messageService.ShowError(validationMessage);
			CancelSelection(comboBox, bndExp, oldValue);

			return false;
		}

		private static void CancelSelection(MultiSelectComboBox comboBox, BindingExpression bndExp, ProjectReference previousValue)
		{
			// Clear and Add raise SelectedItemsChanged, so the flag makes the handler ignore them.
			// UpdateTarget then reloads the control from the source, which was never updated.
			comboBox.Tag = true;
			comboBox.SelectedItems.Clear();
			comboBox.SelectedItems.Add(previousValue);
			bndExp?.UpdateTarget();
			comboBox.Tag = false;
		}
	}
}
