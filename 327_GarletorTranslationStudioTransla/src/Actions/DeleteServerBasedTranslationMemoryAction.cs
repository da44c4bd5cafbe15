/*
 * Deletes the selected server-based translation memory after the user confirms. The metadata
 * registers a small Delete button in the TranslationMemoryManagerView site with a changeable
 * shortcut. The action takes the selected memory from its base class and calls Delete on it only
 * when the yes/no question is answered Yes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.Platform.Interfaces.UI;
using Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Actions;

internal class DeleteServerBasedTranslationMemoryActionMetaData : IActionMetaData
{
    public string Id => "DeleteServerBasedTranslationMemoryAction";

    public string Text => StringResources.DeleteServerBasedTranslationMemoryAction_Text;

    public string TooltipText => StringResources.DeleteServerBasedTranslationMemoryAction_ToolTip;

    public Icon Icon => ImageResources.Delete;

    public ActionSize Size => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType  => typeof(DeleteServerBasedTranslationMemoryAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
internal class DeleteServerBasedTranslationMemoryAction : AbstractSelectedManagementObjectAction<IServerBasedTranslationMemoryManagementObject>
{
    private readonly IMessageService _messageService;

    public DeleteServerBasedTranslationMemoryAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService)
        : base(studioWindow, translationMemoryManagementService)
    {
        _messageService = messageService;
    }

    public override void Execute()
    {
        // No, or any other button value, returns without deleting.
        if (_messageService.AskYesNoQuestion(StringResources.DeleteServerBasedTranslationMemory_Confirm) == Buttons.Yes)
        {
            SelectedManagementObject.Delete();
        }
    }
}
