/*
 * Small command-bar action that opens the alignment wizard, enabled only when the explorer's
 * selected folder is the project TMs folder. ShouldEnable adds that folder test to the base
 * class's own conditions. Execute builds the same wizard data and wizard as
 * AlignTranslatedDocumentsAction and shows it modally over the studio window. The metadata reuses
 * the context action's tooltip resource string.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class AlignTranslatedDocumentsSelectedFolderActionMetaData : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "AlignTranslatedDocumentsSelectedFolderAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsSelectedFolderAction_Text;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsContextAction_ToolTip;
			}
		}

		public Icon Icon
		{
			get
			{
				return ImageResources.AlignTranslatedDocumentsAction;
			}
		}

		public ActionSize Size
		{
			get
			{
				// Small size, unlike the large buttons of the other two alignment entries.
				return ActionSize.Small;
			}
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				return PluginTargetCommandBarSiteType.CommandBar;
			}
		}

		public string TargetCommandBarSiteId
		{
			get
			{
				return "TranslationMemoryManagerView";
			}
		}

		public string Category
		{
			get
			{
				return StringResources.Category_TMManagement;
			}
		}

		public bool CanChangeShortcut
		{
			get
			{
				return false;
			}
		}

		public bool VisibleToUsers
		{
			get
			{
				return true;
			}
		}

		public System.Type ActionType
		{
			get
			{
				return typeof(AlignTranslatedDocumentsSelectedFolderAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new IActionLocation[0]; }
		}
	}

	internal class AlignTranslatedDocumentsSelectedFolderAction : AbstractTranslationMemoryExplorerSelectedFolderAction
	{
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly ITranslationMemoryManagementService _service;
		private readonly IStudioWindow _studioWindow;

		public AlignTranslatedDocumentsSelectedFolderAction(IStudioWindow studioWindow, IProjectSettingsDialogBuilder projectSettingsDialogBuilder, ITranslationMemoryManagementService service)
			: base(studioWindow, service)
		{
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_service = service;
			_studioWindow = studioWindow;
		}

		protected override bool ShouldEnable()
		{
			// The && short-circuits, so the folder comparison only runs when the base conditions
			// already hold.
			return base.ShouldEnable() && SelectedFolder == TmExplorerFolder.ProjectTms;
		}

		public override void Execute()
		{
			var wizardFactory = new AlignmentWizardFactory();
			// Fresh wizard data each run, holding the dialog builder and service the wizard pages
			// read from.
			var alignmentWizardData = new AlignmentWizardData
			{
				ProjectSettingsDialogBuilder = _projectSettingsDialogBuilder,
				TranslationMemoryManagementService = _service
			};
			// The wizard is disposed once the modal dialog closes.
			using (var wizard = wizardFactory.CreateWizard(alignmentWizardData))
			{
				wizard.ShowDialog(_studioWindow.NativeWindow);
			}
		}
	}
}
