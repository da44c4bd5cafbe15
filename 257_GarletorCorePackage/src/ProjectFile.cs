namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A file of the packaged project with its language files.
    /// </summary>
    [System.SerializableAttribute()]
    public class ProjectFile {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid Guid { get; set; }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageFile")]
        public System.Collections.Generic.List<LanguageFile> LanguageFiles { get; set; } = new System.Collections.Generic.List<LanguageFile>();
    }
}
