namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// A project template's XML, posted to have the server read its details.
    /// </summary>
    public class ProjectTemplatePostData
    {
        public string ImportedXml { get; set; }
    }
}
