#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AutomaticTaskTemplate : TaskTemplate {
        
        private string implementationTypeNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ImplementationTypeName {
            get {
                return this.implementationTypeNameField;
            }
            set {
                this.implementationTypeNameField = value;
            }
        }
    }
}
