/*
 * Drives the wizard page where the user picks export, change or reset. Submit writes that choice
 * into the shared model, and the later pages read it there to decide whether they are available.
 */
using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.WPF.Wizard.Framework;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.UI.UserProfile.Views
{
	public class ChooseActionWizardPageViewModel : AbstractWizardPageViewModel, IUserProfileWizardPageViewModel
	{
		private IUserProfileSharedWizardData _model;

		public ChooseActionWizardPageViewModel(IUserSettingsService userSettingsService)
		{			
			CurrentProfileName = userSettingsService.CurrentUserProfile.Name;
			Title = StringResources.UserProfileWizard_ChooseActionWizardPage;
			Description = StringResources.UserProfileWizard_ChooseActionWizardPage_Description;

			// Export is preselected, so submitting without any user input yields Export.
			IsExportChecked = true;
		}
				

		public string CurrentProfileName
		{
			get => Get<string>();
			set => Set(value);
		}

		public bool IsExportChecked
		{
			get => Get<bool>();
			set => Set(value);
		}

		public bool IsChangeProfileChecked
		{
			get => Get<bool>();
			set => Set(value);
		}
		
		public bool IsResetChecked
		{
			get => Get<bool>();
			set => Set(value);
		}		
	
		public override string HelpId => HelpID_Desktop.Manage_User_Profiles_Wizard_User_Profiles;

		public override int Rank => 1;

		public override Type ViewType => typeof(ChooseActionWizardPageView);

		/// <summary>
		/// Flags are checked in the order Export, then Change, else Reset. With both Export and
		/// Change set the result is Export, and with none set it is Reset.
		/// </summary>
		private UserProfileAction GetAction()
		{
			if (IsExportChecked)
			{
				return UserProfileAction.Export;
			}
			if (IsChangeProfileChecked)
			{
				return UserProfileAction.Change;
			}
			return UserProfileAction.Reset;
		}

		public override void SetSharedData(ISharedWizardData data)
		{
			_model = (IUserProfileSharedWizardData)data;
		}

		public override bool Submit()
		{
			// Always succeeds, as every flag combination maps to an action.
			_model.Action = GetAction();
			return true;
		}
	}
}
