#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AutomaticTaskTemplate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ManualTaskTemplate))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskTemplate : GenericItem {
        
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        private System.Guid fileStatusAfterCompletionGuidField;
        
        private string wellknownNameField;
        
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
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid FileStatusAfterCompletionGuid {
            get {
                return this.fileStatusAfterCompletionGuidField;
            }
            set {
                this.fileStatusAfterCompletionGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string WellknownName {
            get {
                return this.wellknownNameField;
            }
            set {
                this.wellknownNameField = value;
            }
        }
    }
}
