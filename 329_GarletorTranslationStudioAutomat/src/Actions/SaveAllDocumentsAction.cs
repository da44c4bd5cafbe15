/*
 * An empty subclass of AbstractBindedAction, tagged through BindAction with the id
 * "SaveAllDocumentsAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("SaveAllDocumentsAction")]
    public class SaveAllDocumentsAction : AbstractBindedAction
    {
    }
}
