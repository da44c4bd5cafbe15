/*
 * Supplies the project-templates group for the multi-select combo box through IItemGroup, with a
 * title read from a string resource and an order set by callers.
 */
using Garletor.MultiSelectComboBox.API;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model
{
    internal class ProjectTemplatesItemGroup : IItemGroup
    {
        private int _index;
        public string Name
        {
            get { return StringResources.ProjectTempate_ProjectTemplatesGroup; }
        }
        public int Order
        {
            get { return _index; }
            set { _index = value; }
        }

        /// <summary>
        /// Gives the resource title wherever the group is rendered as text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
