/*
 * Adds no members to AbstractBindedAction; its BindAction id is the shorter "SaveTargetAs".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("SaveTargetAs")]
    public class SaveDocumentTargetAsAction : AbstractBindedAction
    {
    }
}
