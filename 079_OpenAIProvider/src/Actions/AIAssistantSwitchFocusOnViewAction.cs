/*
 * Declares an editor action that, on each Execute, fetches the AIAssistantEditorController and
 * asks it to switch focus on its view.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using SegmentComparer;

namespace OpenAI.Provider.Actions
{
    [Action("AIAssistantSwitchFocusOnViewAction", Name = "Switch Focus On View", Description = "Switch Focus On View")]
    public class AIAssistantSwitchFocusOnViewAction : AbstractAction
    {        
        protected override void Execute()
        {
            var controller = TelvoDex.Application.GetController<AIAssistantEditorController>();
            // Nothing happens if the controller lookup returns null.
            controller?.SwitchFocusOnView();
        }
    }
}
