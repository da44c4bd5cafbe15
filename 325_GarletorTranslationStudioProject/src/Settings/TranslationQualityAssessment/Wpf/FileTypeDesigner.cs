/*
 * Supplies designer data for the document types settings view: a static accessor builds a view
 * model that uses the design-time strategy and fills in three sample document type names.
 */
using System.Collections.ObjectModel;
using Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.Wpf
{
	public static class DesignTimeData
	{
		public static DocumentTypesSettingsViewModel DesignTimeDocumentTypesSettingsViewModel
		{
			// Builds a fresh instance on every read, so no state is shared between designer
			// renders.
			get { return new DesignTimeDocumentTypesSettingsViewModel(); }
		}
	}

    public class DesignTimeDocumentTypesSettingsViewModel : DocumentTypesSettingsViewModel
    {
        public DesignTimeDocumentTypesSettingsViewModel() : base(new DesignTimeRenderingStrategy(), null)
        {
            // The sample list is assigned after the base constructor has run, replacing any
            // DocumentTypes value that constructor set.
            DocumentTypes = new ObservableCollection<DocumentTypeItem>
                            	{
                            		new DocumentTypeItem
                            			{
                            				Name = "Document type 1"
                            			},
									new DocumentTypeItem
										{
											Name = "Document type 2"
										},
									new DocumentTypeItem
										{
											Name = "Document type after save"
										}
                            	};
        }
    }
}
