using System;
using Garletor.TranslationStudio.ProjectManagement.Extensions;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Model;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    /// <summary>
    /// Service class for the project templates filtering
    /// </summary>
    public class TemplateFilterService : Garletor.MultiSelectComboBox.API.IFilterService
    {
        /// <summary>
        /// Held in a field so the predicate reads the latest criteria when invoked.
        /// </summary>
        private string _filterText;

        /// <summary>
        /// Garletor.MultiSelectComboBox.API.IFilterService implementation is used to provide  
        /// an appropriate filtering service, for the Workflow Template filtering
        /// </summary>

        public Predicate<object> Filter { get; set; }

        /// <summary>
        /// Sets the filter criteria
        /// </summary>
        /// <param name="criteria"></param>
        public void SetFilter(string criteria)
        {
            _filterText = criteria;
            ConfigureFilter();
        }

        private bool FilteringByName(object item)
        {
            // Null or empty criteria matches everything; otherwise a case-insensitive substring
            // match on ToString, e.g. "med" matches "Medical". Items that are not a
            // ProjectReference throw InvalidCastException.
            return String.IsNullOrEmpty(_filterText) || ((ProjectReference)item).ToString().Contains(_filterText, StringComparison.OrdinalIgnoreCase);
        }

        private void ConfigureFilter()
        {
            // Filter stays null until SetFilter is first called; a new delegate is assigned each
            // time so listeners that compare it see a change.
            Filter = FilteringByName;
        }
    }
}
