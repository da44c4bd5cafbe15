/*
 * Cancelable event arguments that carry the project concerned. Handlers can set the inherited
 * Cancel flag, which the raising code can check.
 */
using System.ComponentModel;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class ProjectCancelEventArgs : CancelEventArgs
    {
        public ProjectCancelEventArgs(IProject project)
        {
            this.Project = project;
        }
        public IProject Project { get; }
    }
}
