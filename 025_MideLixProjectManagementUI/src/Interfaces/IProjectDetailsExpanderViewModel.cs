/*
 * Exposes what the details expander binds to: the project, its details as expander rows and its
 * language pairs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using Garletor.TranslationStudio.Common.Projects;

namespace MideLix.ProjectManagement.UI.Interfaces
{
    /// <summary>
    /// The project details expander: the selected project's details and languages.
    /// </summary>
    public interface IProjectDetailsExpanderViewModel : IDisposable
    {
        IProject Project { get; }

        /// <summary>
        /// Observable, so rows added or removed later show in the expander.
        /// </summary>
        ObservableCollection<ExpanderItemModel<IProject>> ProjectDetails { get; }

        ICollection<Languages> Languages { get; }
    }
}
