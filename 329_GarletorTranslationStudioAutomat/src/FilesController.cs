using System;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Extensions;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
    /// <summary>
    /// The files view as plug-ins reach it (the context of their ribbon groups and actions in that view).
    /// </summary>
    [BindController("FilesView")]
    public class FilesController : AbstractBindedController
    {
        public FilesController(IVisibleFilesProvider visibleFilesProvider, IStudioWindow studioWindow)
            : base(studioWindow)
        {
            visibleFilesProvider.SelectedFilesChanged += (sender, e) => SelectedFilesChanged.Raise(this);
        }

        /// <summary>
        /// Raised when the selection of the files view changes.
        /// </summary>
        public event EventHandler SelectedFilesChanged;
    }
}
