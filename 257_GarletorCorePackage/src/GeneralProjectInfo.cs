namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// General information of the project in a package.
    /// </summary>
    [System.SerializableAttribute()]
    public class GeneralProjectInfo {
    }
}
