/*
 * An empty subclass of AbstractBindedAction, tagged through BindAction with the id
 * "CreateReturnPackageFromProjectAction".
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("CreateReturnPackageFromProjectAction")]
    public class CreateReturnPackageFromProjectAction : AbstractBindedAction
    {
    }
}
