/*
 * Adds no members to AbstractBindedAction; its BindAction id is "OpenProjectFromListAction", not
 * the class name.
 */
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Actions
{
    [BindAction("OpenProjectFromListAction")]
    public class OpenProjectAction : AbstractBindedAction
    {
    }
}
