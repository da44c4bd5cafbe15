/*
 * Defines the large command-bar button that opens the alignment wizard, and the action it runs.
 * The metadata puts it on the TranslationMemoryManagerView command bar under the window category.
 * The action carries the AllowAlignment licensed-feature attribute. On execute it packs the
 * project-settings dialog builder and the TM management service into fresh AlignmentWizardData. It
 * then builds the wizard through AlignmentWizardFactory and shows it modally over the studio
 * window.
 */
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions
{
	internal class AlignTranslatedDocumentsActionMetaData : IActionMetaData
	{
		public string Id
		{
			get
			{
				return "AlignTranslatedDocumentsAction";
			}
		}

		public string Text
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsAction_Text;
			}
		}

		public string TooltipText
		{
			get
			{
				return StringResources.AlignTranslatedDocumentsAction_ToolTip;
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
				return ActionSize.Large;
			}
		}

		public PluginTargetCommandBarSiteType TargetCommandBarSiteType
		{
			get
			{
				// CommandBar site type rather than View, though the site id matches the view-bound
				// actions.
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
				return StringResources.Category_Window;
			}
		}

		public bool CanChangeShortcut
		{
			get
			{
				return true;
			}
		}

		public bool VisibleToUsers
		{
			get
			{
				return true;
			}
		}

		public Type ActionType
		{
			get
			{
				return typeof(AlignTranslatedDocumentsAction);
			}
		}

		public IEnumerable<IActionLocation> Locations
		{
			get { return new IActionLocation[0]; }
		}
	}

	[LicensedFeature("AllowAlignment")]
	internal class AlignTranslatedDocumentsAction : AbstractAction
	{
		private readonly IStudioWindow _studioWindow;
		private readonly IProjectSettingsDialogBuilder _projectSettingsDialogBuilder;
		private readonly ITranslationMemoryManagementService _tmManagementService;

		public AlignTranslatedDocumentsAction(IStudioWindow studioWindow, IProjectSettingsDialogBuilder projectSettingsDialogBuilder, ITranslationMemoryManagementService tmManagementService)
		{
			_studioWindow = studioWindow;
			_projectSettingsDialogBuilder = projectSettingsDialogBuilder;
			_tmManagementService = tmManagementService;
		}

		public override void Execute()
		{
			var wizardFactory = new AlignmentWizardFactory();
			// New data on every run, so nothing chosen in one wizard session carries into the
			// next.
			var alignmentWizardData = new AlignmentWizardData
			{
				ProjectSettingsDialogBuilder = _projectSettingsDialogBuilder,
				TranslationMemoryManagementService = _tmManagementService
			};
			// The using block disposes the wizard as soon as the modal ShowDialog returns,
			// whatever the user did in it.
			using (var wizard = wizardFactory.CreateWizard(alignmentWizardData))
			{
				wizard.ShowDialog(_studioWindow.NativeWindow);
			}
		}
	}
}
