#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubTaskTemplate {
        
        private string taskTemplateIdField;
        
        private System.Guid taskTemplateGuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TaskTemplateId {
            get {
                return this.taskTemplateIdField;
            }
            set {
                this.taskTemplateIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid TaskTemplateGuid {
            get {
                return this.taskTemplateGuidField;
            }
            set {
                this.taskTemplateGuidField = value;
            }
        }
    }
}
