/*
 * Carries the projects provider to a batch-task template extension through the plugin framework's
 * extension arguments.
 */
namespace Garletor.TranslationStudio.Common.BatchProcessing
{ 
  public class TaskTemplateArguments : Garletor.Core.PluginFramework.Integration.ExtensionArguments
  {
    public Garletor.ProjectApi.IProjectsProvider ProjectsProvider;
    public TaskTemplateArguments(Garletor.ProjectApi.IProjectsProvider projectsProvider)
    {
      ProjectsProvider = projectsProvider;
    }
  }
}
