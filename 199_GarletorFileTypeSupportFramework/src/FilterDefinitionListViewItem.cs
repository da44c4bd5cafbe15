/*
 * Builds one list view row for a filter definition, with the file type name as the row text and
 * the wildcard expression, id and path as its columns.
 */
#region Using Directives (3)

using System.Windows.Forms;

#endregion Using Directives 

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{
    internal class FilterDefinitionListViewItem : ListViewItem
    {
        #region Constructors (1) 

        public FilterDefinitionListViewItem(string fileTypeName, string fileDialogWildCardExpression, string filterDefId, string path)
        {
            Text = fileTypeName;
            // SubItems index 0 is the row text, so these land at indexes 1, 2 and 3 in the order
            // added.
            SubItems.Add(fileDialogWildCardExpression);
            SubItems.Add(filterDefId);
            SubItems.Add(path);
        } 

        #endregion Constructors 
    }
} 
