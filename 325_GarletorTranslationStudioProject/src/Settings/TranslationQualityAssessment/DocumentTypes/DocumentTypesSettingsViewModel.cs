/*
 * Holds the document types of the TQA settings as editable rows. Load turns a stored list into
 * rows, and ToSettings turns the rows back into a list, cleaning the names on the way. The page
 * calls Load when it opens, refreshes or resets, and calls ToSettings when it saves.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.ProjectApi.Settings.SettingTypes;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes
{
    /// <summary>
    /// The document types a profile applies to, as the page's grid edits them.
    /// </summary>
    public class DocumentTypesSettingsViewModel : TqaSettingsViewModel
    {
        public DocumentTypesSettingsViewModel(ITqaSettingsPageStrategy tqaPageStrategy, IProject project) : base(tqaPageStrategy, project)
        {
            DocumentTypes = new ObservableCollection<DocumentTypeItem>();
        }

        public ObservableCollection<DocumentTypeItem> DocumentTypes
        {
            get { return Get<ObservableCollection<DocumentTypeItem>>(); }
            set { Set(value); }
        }

        internal void Load(DocumentTypeConfigurationList documentTypes)
        {
            // A null list loads as no rows. The whole collection is replaced rather than changed
            // in place.
            DocumentTypes = new ObservableCollection<DocumentTypeItem>((documentTypes ?? new DocumentTypeConfigurationList())
                .Select(documentType => new DocumentTypeItem { Name = documentType.Name }));
        }

        /// <summary>
        /// The named rows, each name once.
        /// </summary>
        internal DocumentTypeConfigurationList ToSettings()
        {
            var documentTypes = new DocumentTypeConfigurationList();
            // Example: the rows " A", "A", "", null and "B " give the items A and B. The
            // comparison is case-sensitive, so "a" and "A" would both stay.
            documentTypes.AddRange(DocumentTypes.Select(row => row.Name?.Trim()).Where(name => !string.IsNullOrEmpty(name)).Distinct()
                .Select(name => new DocumentTypeConfigurationItem { Name = name }));
            return documentTypes;
        }
    }
}
