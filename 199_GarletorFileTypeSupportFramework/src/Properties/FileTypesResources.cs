/*
 * Reads two strings, the filter-definition file extension and its file-dialog filter, from this
 * assembly's embedded resources. A single ResourceManager is created on first use and looked up in
 * the culture held by Culture.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.Properties
{
    /// <summary>
    /// The file dialog filter and extension of filter definition files.
    /// </summary>
    internal class FileTypesResources
    {
        private static ResourceManager resourceMan;

        /// <summary>
        /// All members are static, so an instance holds nothing.
        /// </summary>
        internal FileTypesResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on the first access and reused by every later lookup.
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Garletor.FileTypeSupport.Framework.AdministrationUI.Properties.FileTypesResources", typeof(FileTypesResources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture { get; set; }

        internal static string FilterDefinitionFileExtension => ResourceManager.GetString("FilterDefinitionFileExtension", Culture);

        internal static string FilterDefinitionFileFilter => ResourceManager.GetString("FilterDefinitionFileFilter", Culture);
    }
}
