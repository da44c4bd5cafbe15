namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The file type filter configuration of a project template.
    /// </summary>
    [System.SerializableAttribute()]
    public class FilterConfiguration {
    }
}
