namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings
{
    // this class only supports reading of selection of terminology providers
    // any other capabilities not supported at the moment
    public class ProjectTermbase
    {
        public string Id { get; set; }
        public bool Disabled { get; set; }
        public string Tenant { get; set; }
        public string EntryTemplateId { get; set; }
    }
}
