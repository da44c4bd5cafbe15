namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The file of one language of a project file.
    /// </summary>
    [System.SerializableAttribute()]
    public class LanguageFile {
    }
}
