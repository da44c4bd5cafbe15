namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A language direction of the packaged project.
    /// </summary>
    [System.SerializableAttribute()]
    public class LanguageDirection {
    }
}
