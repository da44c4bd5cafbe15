/*
 * Metadata for the save-document action. Unlike the other editor actions, it does not target a
 * named command bar site. Instead, its constructor lists explicit locations in the ribbon
 * application menu and the quick access toolbar.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Shared.Actions;

internal class SaveDocumentActionInfo : IActionMetaData
{
    public string Id => "SaveDocument";
    public string Text => StringResources.SaveDocumentAction_Name;
    public string TooltipText => StringResources.SaveDocumentAction_Description;
    public Icon Icon => ImageResources.save;
    /// <summary>
    /// Get-only auto-property, so the list built in the constructor is the only value it ever
    /// holds.
    /// </summary>
    public IEnumerable<IActionLocation> Locations { get; }
    public ActionSize Size => ActionSize.Large;
    /// <summary>
    /// With site type Other and a null site id, the entries in Locations are what place this
    /// action.
    /// </summary>
    public PluginTargetCommandBarSiteType TargetCommandBarSiteType =>  PluginTargetCommandBarSiteType.Other;
    public string TargetCommandBarSiteId =>  null;
    public string Category => StringResources.Category_Editor;
    public bool CanChangeShortcut => true;
    public bool VisibleToUsers => true;
    public Type ActionType => typeof(SaveDocumentAction);    

    public SaveDocumentActionInfo()
    {
        // Each location places the action directly after the existing item named by InsertAfter;
        // if that id changes, the anchor no longer matches.
        Locations = new List<IActionLocation>()
                {
                    new RibbonApplicationMenuLocation { InsertAfter = "CloseAllDocumentsAction" },
                    new RibbonQuickAccessToolbarLocationAttribute { InsertAfter = "garletorOpenExchange" }
                };
    }
}
