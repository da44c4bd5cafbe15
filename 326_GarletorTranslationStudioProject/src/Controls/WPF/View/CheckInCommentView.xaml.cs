/*
 * Dialog code-behind that collects a check-in comment and, optionally, a target phase for the
 * project. Setting PhaseChangeSupported to true shows the phase controls and fills the combo box
 * from Service's supported phases for the project, so Service must be assigned first.
 * SelectedPhase's setter searches that loaded phase list, so it belongs after phase support is
 * switched on. The check-in and cancel buttons close the dialog with DialogResult true or false,
 * after which the caller can read CommentText and SelectedPhase.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Automation;

using Garletor.ProjectApi;

using Garletor.TranslationStudio.ProjectServerPlugin.Interfaces;
using Garletor.TranslationStudio.Api.ProjectManagement.Dtos;

using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Controls.WPF.View
{
	public partial class CheckInCommentView
	{
		private readonly IProject _project;
		/// <summary>
		/// Loaded only when the phase controls are shown; SetSelectedPhase uses it to map a
		/// requested phase string back to a project phase.
		/// </summary>
		private IEnumerable<ProjectPhaseNameInfo> _projectPhaseNameInfos;

        /// <summary>
        /// The info label about disabled phase changes starts hidden; DisablePhaseChanges can
        /// reveal it later.
        /// </summary>
        public CheckInCommentView(IProject project)
		{
			InitializeComponent();
			_project = project;
			_changePhaseInfoLabel.Visibility = System.Windows.Visibility.Collapsed;
		}

		public string CommentText
		{
			get { return _textBoxComment.Text; }
		}

		public IProjectPhasesService Service { get; set; }

		public bool PhaseChangeSupported
		{
			get { return _changePhaseComboBox.IsVisible; }
			set { ShowPhaseControls(value); }
		}
       
		public string SelectedPhase
		{
			get
			{
				var phase = (AssignmentFilePhase)_changePhaseComboBox.SelectedItem;
				return phase.Name;
			}
			set { SetSelectedPhase(value);} 
		}

		/// <summary>
		/// Selects an item in the phase combobox
		/// </summary>
		/// <param name="phaseToSelect">The string of the object to be set as index in combobox</param>
		private void SetSelectedPhase(string phaseToSelect)
		{
			foreach (var item in _changePhaseComboBox.Items)
			{
				var assignmentFilePhase = item as AssignmentFilePhase;

				// The requested string may match a phase's custom name, its name, or the start of
				// its description, and the combo item then matches if its name equals that phase's
				// custom name or name. For example, "rev" can select the item "Review" if the
				// phase's description starts with "Review".
				var projectPhase = GetProjectPhase(phaseToSelect);

				if (projectPhase != null && assignmentFilePhase != null && assignmentFilePhase.Name != null &&
					(assignmentFilePhase.Name.Equals(projectPhase.CustomName, StringComparison.InvariantCultureIgnoreCase) ||
					 assignmentFilePhase.Name.Equals(projectPhase.Name, StringComparison.InvariantCultureIgnoreCase)))
				{
					// The accessible name of the combo box is rebuilt to include whether its
					// drop-down is open or collapsed.
					_changePhaseComboBox.SelectedIndex = _changePhaseComboBox.Items.IndexOf(item);
					AutomationProperties.SetName(_changePhaseComboBox,
						string.Format(StringResources.CheckInWindow_AutomationNameForCombobox, GetComboxState()));
					return;
				}
			}
		}

		/// <summary>
		/// Returns the state if combobox = opened/closed
		/// </summary>
		private string GetComboxState()
		{
			return _changePhaseComboBox.IsDropDownOpen == false
				? StringResources.CheckInWindow_AutomationNameForCombobox_Collapsed
				: StringResources.CheckInWindow_AutomationNameForCombobox_Opened;
		}

		private ProjectPhaseNameInfo GetProjectPhase(string phaseString)
		{
			if (phaseString == null)
			{
				return null;
			}

			// Matching ignores case, and the first phase in the service's order that fits wins.
			return _projectPhaseNameInfos.FirstOrDefault(
				phase =>
					phaseString.Equals(phase.CustomName, StringComparison.InvariantCultureIgnoreCase) ||
					phaseString.Equals(phase.Name, StringComparison.InvariantCultureIgnoreCase) ||
					(phase.Description != null &&
					 phase.Description.StartsWith(phaseString, StringComparison.InvariantCultureIgnoreCase)));
		}

		private void ShowPhaseControls(bool showControls)
		{
			_changePhaseComboBox.Visibility = showControls ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
			_changePhaseLabel.Visibility = showControls ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
			if (showControls)
			{
				_projectPhaseNameInfos = Service.GetSupportedPhases(_project);
				foreach (var projectPhaseNameInfo in _projectPhaseNameInfos)
				{
					// Each item shows the custom name when it is non-empty, else the name: a phase
					// with CustomName "" and Name "Translation" appears as "Translation".
					var phaseName = !String.IsNullOrEmpty(projectPhaseNameInfo.CustomName)
						? projectPhaseNameInfo.CustomName
						: projectPhaseNameInfo.Name;
					_changePhaseComboBox.Items.Add(new AssignmentFilePhase(phaseName));
				}
			}
		}

		internal void DisablePhaseChanges(bool showInfoMessage = true)
		{
			// The combo box stays visible with its current selection but can no longer be changed.
			_changePhaseComboBox.IsEnabled = false;
			if (showInfoMessage)
			{
				_changePhaseInfoLabel.Visibility = System.Windows.Visibility.Visible;
			}
		}

		private void HelpButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			GlobalServices.HelpService.ShowContextHelp("Check_In");
		}

		private void CheckInButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}
	}
}
