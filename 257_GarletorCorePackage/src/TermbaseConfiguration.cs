namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The termbases the packaged project uses.
    /// </summary>
    [System.SerializableAttribute()]
    public class TermbaseConfiguration {
    }
}
