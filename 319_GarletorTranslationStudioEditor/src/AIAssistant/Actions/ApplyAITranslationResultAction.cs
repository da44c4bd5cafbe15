/*
 * Registers an editor command-bar action and supplies the object that runs it. The metadata class
 * returns only fixed values. Its ActionType names ApplyAITranslationResultAction, it targets the
 * tool control site "EditorView", and its Locations sequence is empty. When the action is invoked,
 * it hands the work to the injected navigation bridge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Controls;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.AIAssistant.Actions
{
    public class ApplyAiTranslationResultActionMetaData : IActionMetaData
    {
        public string Id => TranslationStudioConstants.ApplyAITranslationAction;
        public string Text => StringResources.ApplyAISelectedTranslation;
        public string TooltipText => StringResources.ApplyAISelectedTranslation;
        public Icon Icon => ImageResources.ApplyTranslationAction;
        public ActionSize Size => ActionSize.Small;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.ToolControl;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ApplyAITranslationResultAction);
        public IEnumerable<IActionLocation> Locations => Enumerable.Empty<IActionLocation>();
    }

    internal class ApplyAITranslationResultAction : AbstractAction
    {
        private readonly IAIShortcutNavigationBridge _navigationBridge;
        
        public ApplyAITranslationResultAction(IAIShortcutNavigationBridge navigationBridge)
        {
            // Enabled is set to true once here, and nothing in this class changes it afterwards.
            Enabled = true;
            _navigationBridge = navigationBridge;
        }

        public override void Execute()
        {
            // This method performs no check of its own, so what counts as the selected
            // translation, and what happens when there is none, is decided by the bridge.
            _navigationBridge.ApplySelectedTranslation();
        }
    }
}
