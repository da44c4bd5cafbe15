namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A user of the packaged project.
    /// </summary>
    [System.SerializableAttribute()]
    public class User {
    }
}
