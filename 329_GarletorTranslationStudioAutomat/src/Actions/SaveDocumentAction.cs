/*
 * Adds no members to AbstractBindedAction; its BindAction id is the shorter "SaveDocument".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("SaveDocument")]
    public class SaveDocumentAction : AbstractBindedAction
    {
    }
}
