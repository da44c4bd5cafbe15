#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TaskFile : GenericItem {
        
        private ExecutionResult resultField;
        
        private bool completedField;
        
        private System.Guid parentTaskFileGuidField;
        
        private System.Guid languageFileGuidField;
        
        private TaskFilePurpose purposeField;
        
        private System.Guid projectFileGuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ExecutionResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid ParentTaskFileGuid {
            get {
                return this.parentTaskFileGuidField;
            }
            set {
                this.parentTaskFileGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid LanguageFileGuid {
            get {
                return this.languageFileGuidField;
            }
            set {
                this.languageFileGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaskFilePurpose Purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid ProjectFileGuid {
            get {
                return this.projectFileGuidField;
            }
            set {
                this.projectFileGuidField = value;
            }
        }
    }
}
