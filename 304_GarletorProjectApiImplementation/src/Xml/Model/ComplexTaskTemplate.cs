#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ComplexTaskTemplate : GenericItem {
        
        private System.Collections.Generic.List<SubTaskTemplate> subTaskTemplatesField;
        
        private string descriptionField;
        
        private string nameField;
        
        private string idField;
        
        public ComplexTaskTemplate() {
            this.subTaskTemplatesField = new System.Collections.Generic.List<SubTaskTemplate>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SubTaskTemplate", IsNullable=false)]
        public System.Collections.Generic.List<SubTaskTemplate> SubTaskTemplates {
            get {
                return this.subTaskTemplatesField;
            }
            set {
                this.subTaskTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
