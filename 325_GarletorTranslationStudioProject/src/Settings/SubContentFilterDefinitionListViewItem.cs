/*
 * A list row for a sub-content filter, with the file type name as its text and the filter
 * definition id as its first sub-item.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    public class SubContentFilterDefinitionListViewItem : FilterDefinitionListViewItem
    {
        public SubContentFilterDefinitionListViewItem(string fileTypeName, string filterDefId)
        {
            Text = fileTypeName;
            SubItems.Add(filterDefId);
        }
    }
}
