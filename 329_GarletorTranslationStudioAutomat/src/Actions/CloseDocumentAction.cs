/*
 * An empty AbstractBindedAction subclass whose only detail is the BindAction id
 * "CloseDocumentAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("CloseDocumentAction")]
    public class CloseDocumentAction : AbstractBindedAction
    {
    }
}
