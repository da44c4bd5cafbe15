using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Supplies the detail row lists shown for a selected file, a file selection and a project.
    /// </summary>
    public interface IProjectDetailsProvider
    {
        #region Methods
        /// <summary>
        /// Method used to create a collection of ExpanderItemModel that represent the details for multiple files.
        /// </summary>
        List<ExpanderItemModel<IEnumerable<IProjectFile>>> CreateMultipleFileDetails();

        /// <summary>
        /// Method used to create a collection of ExpanderItemModel that represent the details for a single file.
        /// </summary>
        List<ExpanderItemModel<IProjectFile>> CreateFileDetails();

        /// <summary>
        /// Method used to create a collection of ExpanderItemModel that represent the project details.
        /// </summary>
        List<ExpanderItemModel<IProject>> CreateProjectDetails();

        #endregion
    }
}
