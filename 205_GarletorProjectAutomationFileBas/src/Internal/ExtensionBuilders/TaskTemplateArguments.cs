/*
 * Extension arguments that carry a projects provider, stored by the constructor in a public field.
 */
using Garletor.Core.PluginFramework.Integration;
using Garletor.ProjectApi;

namespace Garletor.ProjectAutomation.FileBased.Internal.ExtensionBuilders
{
    class TaskTemplateArguments : ExtensionArguments
    {
        public IProjectsProvider ProjectServer;

        public TaskTemplateArguments(IProjectsProvider projectServer)
        {
            ProjectServer = projectServer;
        }
    }
}
