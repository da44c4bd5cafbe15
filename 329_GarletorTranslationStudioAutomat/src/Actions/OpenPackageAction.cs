/*
 * An empty AbstractBindedAction subclass whose only detail is the BindAction id
 * "OpenPackageAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("OpenPackageAction")]
    public class OpenPackageAction : AbstractBindedAction
    {
    }
}
