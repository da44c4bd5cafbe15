/*
 * An empty AbstractBindedAction subclass whose only detail is the BindAction id
 * "CloseProjectAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("CloseProjectAction")]
    public class CloseProjectAction : AbstractBindedAction
    {
    }
}
