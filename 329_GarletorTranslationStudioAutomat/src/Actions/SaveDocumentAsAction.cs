/*
 * Adds no members to AbstractBindedAction; its BindAction id is the shorter "SaveDocumentAs".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("SaveDocumentAs")]
    public class SaveDocumentAsAction : AbstractBindedAction
    {
    }
}
