/*
 * Adds no members to AbstractBindedAction; its BindAction id is the shorter "SaveSourceAs".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("SaveSourceAs")]
    public class SaveDocumentSourceAsAction : AbstractBindedAction
    {
    }
}
