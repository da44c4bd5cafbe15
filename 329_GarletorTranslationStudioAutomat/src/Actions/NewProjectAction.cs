/*
 * An empty AbstractBindedAction subclass whose only detail is the BindAction id
 * "NewProjectAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("NewProjectAction")]
    public class NewProjectAction : AbstractBindedAction
    {
    }
}
