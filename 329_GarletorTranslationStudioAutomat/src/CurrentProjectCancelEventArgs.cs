/*
 * Holds a FileBasedProject given at construction, exposed read-only next to the Cancel flag
 * inherited from CancelEventArgs, which handlers can set.
 */
using System.ComponentModel;
using Garletor.ProjectAutomation.FileBased;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    public class CurrentProjectCancelEventArgs : CancelEventArgs
    {
        private readonly FileBasedProject _newCurrentProject;

        public CurrentProjectCancelEventArgs(FileBasedProject newCurrentProject)
        {
            _newCurrentProject = newCurrentProject;
        }

        public FileBasedProject NewCurrentProject
        {
            get { return _newCurrentProject; }
        }
    }
}
