/*
 * Describes the mixed-source-language action to the command bar system: its id, localized text and
 * tooltip, icon, large size and editor category. It places the action on the editor view's command
 * bar, lets users change its shortcut and adds no extra locations. ActionType ties this metadata
 * to ViewMixedSourceLanguageViewPartAction, and TargetCommandBarSiteId names the same view id that
 * action activates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    internal class ViewMixedSourceLanguageViewPartActionMetaData : IActionMetaData
    {
        public string Id => "Plugin.AnyTM.MixedSourceLanguageEditing";
        public string Text => StringResources.ViewMixedSourceLanguageViewPartAction_Text;
        public string TooltipText => StringResources.ViewMixedSourceLanguageViewPartAction_ToolTip;
        public Icon Icon => ImageResources.mixedsource;
        public ActionSize Size => ActionSize.Large;
        public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.EditorView;
        public string TargetCommandBarSiteId => "EditorView";
        public string Category => StringResources.Category_Editor;
        public bool CanChangeShortcut => true;
        public bool VisibleToUsers => true;
        public Type ActionType => typeof(ViewMixedSourceLanguageViewPartAction);
        public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
    }
}
