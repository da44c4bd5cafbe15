/*
 * An empty subclass of AbstractBindedAction, tagged through BindAction with the id
 * "CloseAllDocumentsAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("CloseAllDocumentsAction")]
    public class CloseAllDocumentsAction : AbstractBindedAction
    {
    }
}
