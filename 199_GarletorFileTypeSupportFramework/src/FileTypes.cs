using System;
using Garletor.FileTypeSupport.Framework.AdministrationUI.Properties;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    /// <summary>
    /// The filter and extension come from resources, so both follow the resource values.
    /// </summary>
    public static class FileTypes
    {
        #region Fields (2) 

        public static string FilterDefinitionFileFilter
        {
            get
            {
                return FileTypesResources.FilterDefinitionFileFilter;
            }
        } 

        public static string FilterDefinitionFileExtension
        {
            get
            {
                return FileTypesResources.FilterDefinitionFileExtension;
            }
        } 

        #endregion Fields 

        #region Methods (2) 

        // Public Methods (2) 

        public static bool IsFilterDefinitionFile(string filterDefinitionLocation)
        {
            // Throws on a null path, so callers must check for null first. The comparison ignores
            // case, so a path that already ends in an upper-case form of the extension is accepted
            // as is.
            return filterDefinitionLocation.EndsWith(FilterDefinitionFileExtension,
                StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the filterDefinitionLocation has the correct extension and, if not, creates a new file path with the correct extension and returns this.
        /// </summary>
        /// <param name="filterDefinitionLocation">File path of the filter definition file</param>
        /// <returns>File path with correct extension; unmodified filterDefinitionLocation if filterDefinitionLocation is null.</returns>
        public static string EnsureFilterDefinitionFileExtension(string filterDefinitionLocation)
        {
            if (filterDefinitionLocation == null)
            {
                return filterDefinitionLocation;
            }
            // Null is returned before this check because IsFilterDefinitionFile cannot take null.
            if (!IsFilterDefinitionFile(filterDefinitionLocation))
            {
                // Appends rather than replaces, so any existing different extension stays in the
                // name before the added one.
                return filterDefinitionLocation + FilterDefinitionFileExtension;
            }
            return filterDefinitionLocation;
        }
 
        #endregion Methods 
}
} 
