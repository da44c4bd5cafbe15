/*
 * Adds no members to AbstractBindedAction; its BindAction id is "OpenProjectAction", which differs
 * from the class name.
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("OpenProjectAction")]
    public class AddProjectAction : AbstractBindedAction
    {
    }
}
