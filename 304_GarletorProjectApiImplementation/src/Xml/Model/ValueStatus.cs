#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum ValueStatus {
        
        /// <remarks/>
        Complete,
        
        /// <remarks/>
        Partial,
        
        /// <remarks/>
        OutOfDate,
        
        /// <remarks/>
        None,
    }
}
