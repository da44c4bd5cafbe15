namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// General information of a project template.
    /// </summary>
    [System.SerializableAttribute()]
    public class GeneralProjectTemplateInfo {
    }
}
