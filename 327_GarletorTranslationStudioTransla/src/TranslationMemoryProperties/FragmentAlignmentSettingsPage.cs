/*
 * Wraps a fragment-alignment control as a settings page and persists its QuickAlign choice in the
 * user's "FragmentAlignmentSettings" group. GetControl creates the control once, bound to the
 * memory under management. Save pushes the control's changes to the memory and stores QuickAlign.
 * After a save, or after a cancel when the control reports an upgraded memory, the memory explorer
 * is refreshed. Members other than GetControl and Dispose use _control and need GetControl to have
 * run first.
 */
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using System.Linq;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	public class FragmentAlignmentSettingsPage : AbstractTranslationMemorySettingsPage
	{
		private FragmentAlignmentSettingsPageControl _control;

		private readonly ISettingsGroup _settings;
		private readonly IWizardBuilder _wizardBuilder;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly IEventAggregator _eventAggregator;
		private readonly ITranslationMemoryManagementService _translationMemoryManagementService;

		public FragmentAlignmentSettingsPage(IUserSettingsService userSettingsService, IWizardBuilder wizardBuilder, ITranslationProviderService translationProviderService, IEventAggregator eventAggregator, ITranslationMemoryManagementService translationMemoryManagementService)
		{
			// The settings group is resolved once, and later GetControl and Save calls read and
			// write it.
			_settings = userSettingsService.UserSettings.GetSettingsGroup("FragmentAlignmentSettings");
			_wizardBuilder = wizardBuilder;
			_translationProviderService = translationProviderService;
			_eventAggregator = eventAggregator;
			_translationMemoryManagementService = translationMemoryManagementService;
		}

		public override object GetControl()
		{
			if (_control != null)
				return _control;

			// QuickAlign starts from the stored value and defaults to true when none has been
			// saved.
			_control = new FragmentAlignmentSettingsPageControl(_wizardBuilder, _eventAggregator, _translationProviderService)
			{
				TranslationMemory = Context.TranslationMemoryManagementObject,
				QuickAlign = _settings.GetSetting<bool>("QuickAlign", true)
			};
			return _control;
		}

		public override void ResetToDefaults()
		{
			_control.ResetToDefaults();
		}
		
		public override void AfterSave()
		{
			RefreshTranslationMemoryExplorer();
			base.AfterSave();
		}
		
		private void RefreshTranslationMemoryExplorer()
		{
			// Each guard returns silently. The explorer is refreshed only when a managed memory
			// has the same Uri as this page's memory.
			if (Context == null || Context.TranslationMemoryManagementObject == null)
				return;

			if (_translationMemoryManagementService.TranslationMemoryManagerView == null || _translationMemoryManagementService.TranslationMemories == null)
				return;

			var tmExplorer = _translationMemoryManagementService.TranslationMemoryManagerView.TranslationMemoryExplorer;
			if (tmExplorer == null)
				return;

			var result = _translationMemoryManagementService.TranslationMemories.Any(tm => tm.Uri == TranslationMemory.Uri);
			if (result)
				tmExplorer.Refresh();
		}

		public override bool ValidateInput()
		{
			return _control.ValidateSaveOnClose();
		}

		public override void Save() 
		{
		    _control.UpdateTranslationMemory();
			// Stores the current choice so the next GetControl starts with it.
			_settings.GetSetting<bool>("QuickAlign").Value = _control.QuickAlign;
		}        

		public override void Cancel() 
		{
			_control.ValidateCancelOnClose();

			// An upgrade done through the control still leads to an explorer refresh even though
			// the dialog was cancelled.
			if (_control.UpgradedTm)
				RefreshTranslationMemoryExplorer();
		}

		public override void Dispose()
		{
			if (_control == null)
				return;
			_control.Dispose();
			_control = null;
		}
	}
}
