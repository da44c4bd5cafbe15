namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A settings bundle of the package, held as the XML its settings are written to.
    /// </summary>
    [System.SerializableAttribute()]
    public class SettingsBundle {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid Guid { get; set; }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any { get; set; }
    }
}
