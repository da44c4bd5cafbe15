namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The configuration a project and its template share.
    /// </summary>
    [System.SerializableAttribute()]
    public class ProjectConfiguration {
    }
}
