using System.Globalization;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common
{
    /// <summary>
    /// Builds the descriptions of context information from their resource templates.
    /// </summary>
    internal static class ContextInformationHelper
    {
        /// <summary>
        /// The template with the name of the item (an illustration, a diagram, …) put in place of
        /// {0}; a missing name leaves it empty.
        /// </summary>
        public static string FormatDescription(string descriptionFormat, string name)
        {
            return string.Format(CultureInfo.CurrentCulture, descriptionFormat ?? string.Empty, name ?? string.Empty);
        }
    }
}
