/*
 * Lets the user pick a project's source language and target languages in the project wizard. It
 * keeps a LanguageDirectionsControl in step with the project held in the shared wizard data. When
 * the page is shown, the control is refilled from the project unless the user has already edited
 * it. On Next or Back, the selections are written back as language directions. Three flags tell
 * user edits apart from changes the page makes itself. Those flags are cleared whenever the wizard
 * data reports a new project.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.TranslationStudio.Common.Licencing;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	internal class ProjectLanguagesWizardPage : AbstractInternalWizardPage<IProjectWizardData>
	{
		#region Private fields

		private LanguageDirectionsControl _control;
		/// <summary>
		/// Set by any user edit in the control; while true, OnShow leaves the control alone, so
		/// coming back to the page keeps the user's choices.
		/// </summary>
		private bool _userHasModifiedLanguages;
		/// <summary>
		/// Set only by target selection changes; while false, a new source language refills the
		/// targets from the project template.
		/// </summary>
		private bool _userHasModifiedTargetLanguages;
		/// <summary>
		/// True while this class assigns the control's values, so the change handlers ignore the
		/// events those assignments raise.
		/// </summary>
		private bool _isUpdatingControl;

		#endregion
		
		#region Constructor

		public ProjectLanguagesWizardPage()
		{
		}

		#endregion

		#region IInternalWizardPage implementation

		protected override void OnInit(IWizardPageSite<IProjectWizardData> site)
		{
            base.OnInit(site);

            _control = new LanguageDirectionsControl(FreelanceLanguages.IsConfiguredPredicate()) { Padding = new Padding(8) };
			_control.SelectedSourceLanguageChanged += _control_SelectedSourceLanguageChanged;
			_control.TargetLanguageDeselected += _control_TargetLanguageDeselected;
			_control.TargetLanguageSelected += _control_TargetLanguageSelected;

			// when project data changes, we need to reset the "user modified" flags
			site.Data.ProjectChanged += Data_ProjectChanged;
		}

		private void Data_ProjectChanged(object sender, EventArgs e)
		{
			_userHasModifiedLanguages = false;
			_userHasModifiedTargetLanguages = false;
		}

		public override Control GetControl()
		{
			return _control;
		}

		/// <summary>
		/// Back always succeeds: the result of UpdateProjectLanguages is ignored, so the wizard
		/// moves back even after an error or warning.
		/// </summary>
		public override bool OnBack()
		{
			UpdateProjectLanguages(false);
			return true;
		}

		public override bool OnNext()
		{
			if (UpdateProjectLanguages(true))
				return true;

			return false;
		}

		/// <summary>
		/// Example: the user edits the targets, goes forward, then comes back; the flag is set, so
		/// the edits stay rather than being overwritten from the project.
		/// </summary>
		public override void OnShow(bool first, bool back)
		{
			if (!_userHasModifiedLanguages)
				UpdateLanguageDirectionsControl();
		}

		public override void Dispose()
		{
			if (_control != null)
				_control.Dispose();
		}

		public override bool OnCancel()
		{
			return (GlobalServices.MessageService.AskYesNoQuestion(Site.Wizard.NativeWindow, StringResources.ProjectWizard_ConfirmCancel) == DialogResult.Yes);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Applies the source language first, so the direction lookups and additions below use the
		/// newly chosen source. It then refuses an empty target list, removes directions whose
		/// target is no longer selected, rejects a source-equal target, and only then adds
		/// directions for new targets.
		/// </summary>
		private bool UpdateProjectLanguages(bool validate)
		{
			IProject project = Site.Data.Project;
			if (!_control.SelectedSourceLanguage.Equals(project.SourceLanguage))
				project.SourceLanguage = _control.SelectedSourceLanguage;

			Language[] selectedLanguages = _control.SelectedTargetLanguages;
			// On an empty selection, the source language change made above stays on the project.
			if (selectedLanguages.Length == 0)
			{
				GlobalServices.MessageService.ShowError(_control, StringResources.ProjectLanguagesWizardPage_SelectTargetLanguage);
				return false;
			}

			foreach (Language lang in project.TargetLanguages) 
				if (Array.IndexOf(selectedLanguages, lang) == -1)
					project.RemoveLanguageDirection(project.GetLanguageDirection(project.SourceLanguage, lang));

			// a target that duplicates the source is not supported and gets removed
			if (!CheckForSameSourceAndTarget(project))
				return false;

			foreach (Language lang in _control.SelectedTargetLanguages) 
				if (Array.IndexOf(project.TargetLanguages, lang) == -1)
					project.AddLanguageDirection(project.SourceLanguage, lang);

			return true;
		}

		/// <summary>
		/// Each selected target equal to the source triggers a warning, and the last such match is
		/// removed from the control. Returning false keeps the page open so the user sees the
		/// corrected list. Example: source en-US with targets [de-DE, en-US] leaves the control
		/// with [de-DE]; the next press of Next adds de-DE.
		/// </summary>
		private bool CheckForSameSourceAndTarget(IProject project)
		{


			Language langToRemoveFromTarget = null;
			foreach (Language lang in _control.SelectedTargetLanguages)
			{
				if (lang.Equals(project.SourceLanguage))
				{
					GlobalServices.MessageService.ShowWarning(_control, StringResources.ProjectLanguagesWizardPage_SameSourceTargetUnsupported);
					langToRemoveFromTarget = lang;
				}
			}
			if (langToRemoveFromTarget != null)
			{
				Language[] targetLanguages = _control.SelectedTargetLanguages;
				if (targetLanguages != null)
				{
					List<Language> langsToSetAsTargets = new List<Language>(targetLanguages);
					langsToSetAsTargets.Remove(langToRemoveFromTarget);
					_control.SelectedTargetLanguages = langsToSetAsTargets.ToArray();
					return false;
				}
			}
			return true;

		}
		private void UpdateLanguageDirectionsControl()
		{
			_isUpdatingControl = true;
			
			_control.SelectedSourceLanguage = Site.Data.Project.SourceLanguage;
			_control.SelectedTargetLanguages = Site.Data.Project.TargetLanguages;

			_isUpdatingControl = false;
		}

		private void _control_TargetLanguageSelected(object sender, LanguageEventArgs e)
		{
			if (!_isUpdatingControl)
			{
				_userHasModifiedLanguages = true;
				_userHasModifiedTargetLanguages = true;
			}
		}

		private void _control_TargetLanguageDeselected(object sender, LanguageEventArgs e)
		{
			if (!_isUpdatingControl)
			{
				_userHasModifiedLanguages = true;
				_userHasModifiedTargetLanguages = true;
			}
		}

		/// <summary>
		/// Example: the template has en→de, en→fr and de→en; choosing en gives targets [de, fr],
		/// while choosing it (no matching source) clears them. The flag is raised during the refill
		/// so the resulting select and deselect events do not count as user target edits.
		/// </summary>
		private void _control_SelectedSourceLanguageChanged(object sender, LanguageEventArgs e)
		{
			if (!_isUpdatingControl)
			{
				_userHasModifiedLanguages = true;

				// if the user has not modified the target languages directly then
				// they should be updated along with the source language
				if (!_userHasModifiedTargetLanguages && Site.Data.Project.ProjectTemplate != null)
				{
					_isUpdatingControl = true;

					List<Language> langs = new List<Language>();
					foreach (ILanguageDirection langDirection in Site.Data.Project.ProjectTemplate.LanguageDirections)
					{
						if (object.Equals(langDirection.SourceLanguage, _control.SelectedSourceLanguage))
						{
							langs.Add(langDirection.TargetLanguage);
						}
					}
					_control.SelectedTargetLanguages = langs.ToArray();

					_isUpdatingControl = false;
				}
			}
		}

		#endregion
	}
}
