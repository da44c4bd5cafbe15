/*
 * Holds the toolbar entry for the discard-changes-to-translation-unit command. It is a small,
 * user-visible button in the TranslationMemoryManagerView site of the studio window, with a
 * changeable shortcut and no extra locations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class DiscardChangesToTranslationUnitActionMetaData : IActionMetaData
{
    public string Id  => "Maintenance_DiscardChangesToTranslationUnitAction";

    public string Text => StringResources.Maintenance_DiscardChangesToTranslationUnitAction_Text;

    public string TooltipText => StringResources.Maintenance_DiscardChangesToTranslationUnitAction_ToolTip;

    public Icon Icon => ImageResources.DiscardChangesToTranslationUnit;

    public ActionSize Size => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType  => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    /// <summary>
    /// Ties this entry to the action class that runs when it is chosen.
    /// </summary>
    public Type ActionType  => typeof(DiscardChangesToTranslationUnitAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
