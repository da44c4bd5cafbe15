namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A reference to a task the package was made for.
    /// </summary>
    [System.SerializableAttribute()]
    public class TaskRef {
    }
}
