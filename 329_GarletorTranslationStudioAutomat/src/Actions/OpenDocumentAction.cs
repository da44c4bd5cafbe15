/*
 * An empty AbstractBindedAction subclass whose only detail is the BindAction id
 * "OpenDocumentAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("OpenDocumentAction")]
    public class OpenDocumentAction : AbstractBindedAction
    {
    }
}
