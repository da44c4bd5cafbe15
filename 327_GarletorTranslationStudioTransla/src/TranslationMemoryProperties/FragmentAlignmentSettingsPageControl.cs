using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.Common.Helpers;
using Garletor.TranslationStudio.Common.TranslationMemory;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Impl;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.Jobs;
using Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoryAutomation.UI;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	/// <summary>
	/// Whether a file-based memory aligns the fragments of its units (on request, or also as units are added), and the
	/// user's quick align choice. A memory that aligns the older way, or whose units must be indexed again, is upgraded
	/// first: the upgrade runs 318's memory automation wizard with its upgrade job, as the explorer's upgrade action does.
	/// </summary>
	internal class FragmentAlignmentSettingsPageControl : UserControl
	{
		private readonly IWizardBuilder _wizardBuilder;
		private readonly IEventAggregator _eventAggregator;
		private readonly ITranslationProviderService _translationProviderService;
		private readonly CheckBox _fragmentAlignmentCheckBox;
		private readonly CheckBox _automaticCheckBox;
		private readonly CheckBox _quickAlignCheckBox;
		private readonly Label _upgradeLabel;
		private readonly Button _upgradeButton;
		private ITranslationMemoryManagementObject _translationMemory;

		public FragmentAlignmentSettingsPageControl(IWizardBuilder wizardBuilder, IEventAggregator eventAggregator, ITranslationProviderService translationProviderService)
		{
			_wizardBuilder = wizardBuilder;
			_eventAggregator = eventAggregator;
			_translationProviderService = translationProviderService;
			_fragmentAlignmentCheckBox = new CheckBox { Name = "_fragmentAlignmentCheckBox", AutoSize = true, Text = StringResources.FragmentAlignmentSettingsPageControl_FragmentAlignment };
			_fragmentAlignmentCheckBox.CheckedChanged += (sender, e) => _automaticCheckBox.Enabled = _fragmentAlignmentCheckBox.Checked;
			_automaticCheckBox = new CheckBox { Name = "_automaticCheckBox", AutoSize = true, Text = StringResources.FragmentAlignmentSettingsPageControl_Automatic, Enabled = false };
			_quickAlignCheckBox = new CheckBox { Name = "_quickAlignCheckBox", AutoSize = true, Text = StringResources.FragmentAlignmentSettingsPageControl_QuickAlign };
			_upgradeLabel = new Label { AutoSize = true, Text = StringResources.FragmentAlignmentSettingsPageControl_UpgradeRequired };
			_upgradeButton = new Button { Name = "_upgradeButton", AutoSize = true, Text = StringResources.UpgradeTranslationMemoryFromAction_Text };
			_upgradeButton.Click += (sender, e) => Upgrade();
			var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
			panel.Controls.AddRange(new Control[] { _fragmentAlignmentCheckBox, _automaticCheckBox, _quickAlignCheckBox, _upgradeLabel, _upgradeButton });
			Controls.Add(panel);
		}

		/// <summary>The memory whose setting is shown; it can't be changed without the permission to edit it.</summary>
		public ITranslationMemoryManagementObject TranslationMemory
		{
			get => _translationMemory;
			set
			{
				_translationMemory = value;
				ShowSetting();
				Enabled = TranslationMemoryUtil.HasPermission(Memory, _translationProviderService.TranslationProviderCredentialStore, "tm.edit", false);
			}
		}

		public bool QuickAlign
		{
			get => _quickAlignCheckBox.Checked;
			set => _quickAlignCheckBox.Checked = value;
		}

		/// <summary>True once the memory was upgraded while the page was shown (which cancelling doesn't undo).</summary>
		public bool UpgradedTm { get; private set; }

		private IFileBasedTranslationMemory Memory => (IFileBasedTranslationMemory)_translationMemory.TranslationMemory;

		private bool RequiresUpgrade => Memory.FGASupport == FGASupport.Legacy || Memory.ReindexRequired == true;

		private FGASupport ChosenSetting => !_fragmentAlignmentCheckBox.Checked ? FGASupport.Off
			: _automaticCheckBox.Checked ? FGASupport.Automatic : FGASupport.NonAutomatic;

		/// <summary>Fragment alignment off and quick align on, as for a memory never set up.</summary>
		public void ResetToDefaults()
		{
			_fragmentAlignmentCheckBox.Checked = _automaticCheckBox.Checked = false;
			QuickAlign = true;
		}

		/// <summary>
		/// Fragment alignment is switched on only for a memory that needs no upgrade; the user is told to upgrade it first.
		/// </summary>
		public bool ValidateSaveOnClose()
		{
			if (_fragmentAlignmentCheckBox.Checked && Memory.FGASupport != ChosenSetting && RequiresUpgrade)
			{
				GlobalServices.MessageService.ShowError(StringResources.FragmentAlignmentSettingsPageControl_UpgradeRequired);
				return false;
			}
			return true;
		}

		/// <summary>Keeps the setting chosen in the memory's file, when it changed.</summary>
		public void UpdateTranslationMemory()
		{
			if (Enabled && Memory.FGASupport != ChosenSetting && !(ChosenSetting == FGASupport.Off && Memory.FGASupport == FGASupport.Legacy))
			{
				Memory.FGASupport = ChosenSetting;
				Memory.Save();
				_translationMemory.RefreshTranslationMemory();
			}
		}

		/// <summary>The setting chosen is dropped; a memory upgraded meanwhile is read again, as the upgrade left it.</summary>
		public void ValidateCancelOnClose()
		{
			if (UpgradedTm)
			{
				_translationMemory.RefreshTranslationMemory();
			}
		}

		private void ShowSetting()
		{
			FGASupport setting = Memory.FGASupport;
			_fragmentAlignmentCheckBox.Checked = setting == FGASupport.NonAutomatic || setting == FGASupport.Automatic;
			_automaticCheckBox.Checked = setting == FGASupport.Automatic;
			_upgradeLabel.Visible = _upgradeButton.Visible = RequiresUpgrade;
		}

		/// <summary>Upgrades the memory through the memory automation wizard (logged in NAME.upgrade.log beside it).</summary>
		private void Upgrade()
		{
			IFileBasedTranslationMemory memory = Memory;
			using (var logWriter = new LogWriter(Path.ChangeExtension(memory.FilePath, ".upgrade.log")))
			{
				var pageResources = new PageResources
				{
					WindowTitle = StringResources.UpgradeTranslationMemoryFromAction_Text,
					WindowIcon = ImageResources.MigrateTranslationMemory,
					PageTitle = StringResources.UpgradeTranslationMemoryFromAction_Text,
					PageDescription = StringResources.UpgradeTranslationMemoryFromAction_ToolTip,
					PageIcon = ImageResources.MigrateTranslationMemory
				};
				var jobRequests = new List<IJobRequest> { new UpgradeTranslationMemoryJobRequest(memory, logWriter) };
				new TranslationMemoryAutomationWizardFactory(_wizardBuilder, pageResources, jobRequests, logWriter, _eventAggregator)
					.CreateWizard()
					.ShowDialog();
			}
			UpgradedTm = true;
			ShowSetting();
		}
	}
}
