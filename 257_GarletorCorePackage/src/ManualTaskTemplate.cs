namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A manual task the packaged project defines.
    /// </summary>
    [System.SerializableAttribute()]
    public class ManualTaskTemplate {
    }
}
