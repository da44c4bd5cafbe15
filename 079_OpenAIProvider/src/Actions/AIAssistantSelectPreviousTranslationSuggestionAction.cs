/*
 * Declares an editor action whose Execute looks up the AIAssistantEditorController afresh on every
 * run and asks it to move back to the previous translation suggestion.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using SegmentComparer;

namespace OpenAI.Provider.Actions
{
    [Action("AIAssistantSelectPreviousTranslationSuggestionAction", Name = "Select Previous Translation Suggestion", Description = "Select Previous Translation Suggestion")]
    public class AIAssistantSelectPreviousTranslationSuggestionAction : AbstractAction
    {        
        protected override void Execute()
        {
            var controller = TelvoDex.Application.GetController<AIAssistantEditorController>();
            // The null-conditional call turns the action into a no-op when the controller lookup
            // returns null.
            controller?.SelectPreviousTranslation();
        }
    }
}
