/*
 * Deletes one language direction from a server-based translation memory after confirmation,
 * refusing when it is the memory's last direction. The action works on the selected
 * language-direction item and ignores items whose memory object is not server based. The memory is
 * refreshed before the directions are counted. The direction to delete is then looked up again on
 * the refreshed memory object rather than taken from the selection.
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

internal class DeleteServerBasedLanguageDirectionActionMetaData : IActionMetaData
{
    public string Id => "DeleteServerBasedLanguageDirectionAction";

    public string Text => StringResources.DeleteServerBasedLanguageDirectionAction_Text;

    public string TooltipText  => StringResources.DeleteServerBasedLanguageDirectionAction_ToolTip;

    public Icon  Icon => ImageResources.Delete;

    public ActionSize Size  => ActionSize.Small;

    public PluginTargetCommandBarSiteType TargetCommandBarSiteType  => PluginTargetCommandBarSiteType.StudioWindow;

    public string TargetCommandBarSiteId => "TranslationMemoryManagerView";

    public string Category => StringResources.Category_TMManagement;

    public bool CanChangeShortcut  => true;

    public bool VisibleToUsers  => true;

    public Type ActionType  => typeof(DeleteServerBasedLanguageDirectionAction);

    public IEnumerable<IActionLocation> Locations => Array.Empty<IActionLocation>();
}
internal class DeleteServerBasedLanguageDirectionAction : AbstractSelectedManagementObjectAction<ITranslationMemoryLanguageDirectionManagementObject>
{
    private readonly IMessageService _messageService;

    public DeleteServerBasedLanguageDirectionAction(IStudioWindow studioWindow, IMessageService messageService, ITranslationMemoryManagementService translationMemoryManagementService)
        : base(studioWindow, translationMemoryManagementService)
    {
        _messageService = messageService;
    }
    
    public override void Execute()
    {
        if (SelectedManagementObject.TranslationMemoryManagementObject is IServerBasedTranslationMemoryManagementObject translationMemoryManagementObject)
        {
            // Read before the refresh and used afterwards to find the matching management object
            // on the memory.
            var languageDirection = SelectedManagementObject.LanguageDirection;
            translationMemoryManagementObject.RefreshTranslationMemory();
            // More than one direction is required. With 3 directions the user is asked, and a Yes
            // deletes one, leaving 2. With 1 direction the warning is shown and nothing is
            // deleted.
            if (translationMemoryManagementObject.LanguageDirections.Length > 1)
            {
                // Any answer other than Yes leaves the memory unchanged.
                if (_messageService.AskYesNoQuestion(StringResources.DeleteServerBasedLanguageDirection_Confirm) == Buttons.Yes)
                {
                    translationMemoryManagementObject.DeleteLanguageDirection(translationMemoryManagementObject.GetLanguageDirectionManagementObject(languageDirection));
                }
            }
            else
            {
                _messageService.ShowWarning(StringResources.DeleteServerBasedLanguageDirection_HasAtLeastOneLanguagePair);
            }
        }
    }
}
