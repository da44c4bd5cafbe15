#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PackageLicenseInfo {
        
        private PackageLicenseInfoGrant grantField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PackageLicenseInfoGrant Grant {
            get {
                return this.grantField;
            }
            set {
                this.grantField = value;
            }
        }
    }
}
