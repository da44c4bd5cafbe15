namespace Garletor.TranslationStudio.ProjectManagement.Settings.TranslationQualityAssessment.DocumentTypes
{
    /// <summary>
    /// A row of the document types page.
    /// </summary>
    public class DocumentTypeItem
    {
        public string Name { get; set; }
    }
}
