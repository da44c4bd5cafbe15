/*
 * List view row for a filter definition, with the file type name as the main text followed by two
 * sub-items for the wildcard expression and the filter definition id.
 */
using System.Windows.Forms;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class FilterDefinitionListViewItem : ListViewItem
    {
        public FilterDefinitionListViewItem(string fileTypeName, string fileDialogWildCardExpression, string filterDefId)
        {
            Text = fileTypeName;
            // The order of these two calls sets the columns: the wildcard goes in the second
            // column and the id in the third.
            SubItems.Add(fileDialogWildCardExpression);
            SubItems.Add(filterDefId);
        }

        public FilterDefinitionListViewItem()
            : base()
        {
        }

        /// <summary>
        /// This property is write-only, so the name is read back through the inherited Text.
        /// </summary>
        public string FileTypeName
        {
            set
            {
                Text = value;
            }
        }
    }
}
