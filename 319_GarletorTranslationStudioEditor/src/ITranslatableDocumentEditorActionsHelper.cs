/*
 * Supplies, for an editor service, the actions that set the confirmation level of the selection's
 * segments.
 */
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions;

namespace Garletor.TranslationStudio.Editor
{
	internal interface ITranslatableDocumentEditorActionsHelper
	{
		List<SetSelectionSegmentConfirmationLevelAction> GetConfirmationLevelActions(IEditorService editorService);
	}
}
