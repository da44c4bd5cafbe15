namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A task of the packaged project.
    /// </summary>
    [System.SerializableAttribute()]
    public class Task {
    }
}
