/*
 * Builds a list of seven actions, each setting the selected segments' confirmation level to one
 * value with a menu id and a localized label. The first call to GetConfirmationLevelActions
 * creates the list using the editor service it is given. Later calls return that same list, so an
 * editor service passed on a later call is not used.
 */
using System.Collections.Generic;

using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;

namespace Garletor.TranslationStudio.Editor
{
    class TranslatableDocumentEditorActionsHelper : ITranslatableDocumentEditorActionsHelper
    {
        /// <summary>
        /// Stays null until the first call, then holds the list shared by every caller of this
        /// helper instance.
        /// </summary>
        private List<SetSelectionSegmentConfirmationLevelAction> _confirmationLevelActions = null;
        public List<SetSelectionSegmentConfirmationLevelAction> GetConfirmationLevelActions(IEditorService editorService)
        {
            if (null == _confirmationLevelActions)
            {
                // Items run from Unspecified to ApprovedSignOff in this order. Each label is read
                // from StringResources once, when the list is built.
                _confirmationLevelActions = new List<SetSelectionSegmentConfirmationLevelAction>()
                {
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.Unspecified, "EditMenu_ConfirmationLevel_Unspecified", StringResources.ConfirmationLevel_Unspecified),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.Draft, "EditMenu_ConfirmationLevel_Draft", StringResources.ConfirmationLevel_Draft),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.Translated, "EditMenu_ConfirmationLevel_Translated", StringResources.ConfirmationLevel_Translated),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.RejectedTranslation, "EditMenu_ConfirmationLevel_RejectedTranslation", StringResources.ConfirmationLevel_RejectedTranslation),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.ApprovedTranslation, "EditMenu_ConfirmationLevel_ApprovedTranslation", StringResources.ConfirmationLevel_ApprovedTranslation),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.RejectedSignOff, "EditMenu_ConfirmationLevel_RejectedSignOff", StringResources.ConfirmationLevel_RejectedSignOff),
                    new SetSelectionSegmentConfirmationLevelAction(editorService, Core.Globalization.ConfirmationLevel.ApprovedSignOff, "EditMenu_ConfirmationLevel_ApprovedSignOff", StringResources.ConfirmationLevel_ApprovedSignOff)
                };
            }
            // Returns the same list instance each time, so a change one caller makes to it is seen
            // by later callers.
            return _confirmationLevelActions;
        }
    }
}
