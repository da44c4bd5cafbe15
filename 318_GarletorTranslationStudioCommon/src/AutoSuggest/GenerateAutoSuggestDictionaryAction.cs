/*
 * Registers a command that opens the auto-suggest dictionary wizard. The metadata class gives the
 * action's text, tooltip, icon, size and category, and links to the action class through
 * ActionType. It names no command bar site and lists no locations, and it marks the action as
 * visible to users with a changeable shortcut.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.AutoSuggest
{
    internal class GenerateAutoSuggestDictionaryActionInfo : IActionMetaData
    {
        public string Id => "GenerateAutoSuggestDictionaryAction";

        public string Text => StringResources.GenerateAutoSuggestDictionaryAction_Name;

        public string TooltipText => StringResources.GenerateAutoSuggestDictionaryAction_Description;

        public Icon Icon => ImageResources.Book_Blue;

        public ActionSize Size => ActionSize.LargeVertical;

        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.None;

        public string TargetCommandBarSiteId => null;

        public string Category => StringResources.Category_Window;

        public bool CanChangeShortcut => true;

        public bool VisibleToUsers => true;

        public System.Type ActionType => typeof(GenerateAutoSuggestDictionaryAction);

        public IEnumerable<IActionLocation> Locations => new IActionLocation[] { };
    }

    internal class GenerateAutoSuggestDictionaryAction : AbstractAction
    {
        private readonly IWizardBuilder _wizardBuilder;

        public GenerateAutoSuggestDictionaryAction(IWizardBuilder wizardBuilder)
        {
            _wizardBuilder = wizardBuilder;
        }

        /// <summary>
        /// Each run builds a new factory and a fresh shared data object, so nothing entered in an
        /// earlier wizard carries over. ShowDialog blocks until the wizard closes.
        /// </summary>
        public override void Execute()
        {
            var wizardFactory = new AutoSuggestDictionaryWizardFactory(_wizardBuilder);

            var wizard = wizardFactory.CreateWizard(new AutoSuggestWizardSharedData());

            wizard.ShowDialog();
        }
    }
}
