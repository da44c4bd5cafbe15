/*
 * Declares an editor action that, on each Execute, fetches the AIAssistantEditorController and
 * asks it to select translation suggestion 2.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using SegmentComparer;

namespace OpenAI.Provider.Actions
{
    [Action("AIAssistantSelectTranslationSuggestion02Action", Name = "Select Translation Suggestion 2", Description = "Select Translation Suggestion 2")]
    public class AIAssistantSelectTranslationSuggestion02Action : AbstractAction
    {        
        protected override void Execute()
        {
            var controller = TelvoDex.Application.GetController<AIAssistantEditorController>();
            // When the lookup yields null, the null-conditional call skips the selection silently.
            controller?.SelectTranslation02();
        }
    }
}
