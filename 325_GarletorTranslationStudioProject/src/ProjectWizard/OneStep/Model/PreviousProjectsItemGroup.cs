/*
 * Supplies the previous-projects group for the multi-select combo box through IItemGroup, with a
 * title read from a string resource and an order set by callers.
 */
using Garletor.MultiSelectComboBox.API;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model
{
    internal class PreviousProjectsItemGroup : IItemGroup
    {
        private int _index;
        public string Name
        {
            get { return StringResources.ProjectTemplate_PreviousProjetsGroup; }
        }
        /// <summary>
        /// Starts at 0 until a caller assigns it.
        /// </summary>
        public int Order
        {
            get { return _index; }
            set { _index = value; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
