/*
 * Exposes the current project, its visible and selected files, the selected manual tasks and the
 * current language. It raises SelectedFilesChanged and adds, removes or selects files.
 */
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public interface IVisibleFilesProvider
    {
        event EventHandler SelectedFilesChanged;

        IProject CurrentProject { get; }

        IProjectFile[] CurrentVisibleFiles { get; }

        IProjectFile[] SelectedFiles { get; }

        IManualTask[] SelectedTasks { get; }

        Language CurrentLanguage { get; }

        /// <summary>
        /// Receives a callback that takes an array of project files and returns a bool.
        /// </summary>
        void Initialize(Func<IProjectFile[], bool> removeFiles);
        void AddFiles();
        bool RemoveSelectedFiles();
        /// <summary>
        /// Files are selected by their Guid identifiers, not by IProjectFile objects.
        /// </summary>
        void SelectFiles(IEnumerable<Guid> files);
    }
}
