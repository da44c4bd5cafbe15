#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ManualTaskTemplate : TaskTemplate {
        
        private System.Collections.Generic.List<ManualTaskTemplateTypes> supportedFileTypesField;
        
        private bool isImportedField;
        
        private bool isLocallyExecutableField;
        
        private WorkflowStageType workflowStageTypeField;
        
        private TaskFileType generatedFileTypeField;
        
        private bool generatedFileTypeSpecified;
        
        public ManualTaskTemplate() {
            this.supportedFileTypesField = new System.Collections.Generic.List<ManualTaskTemplateTypes>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Types", IsNullable=false)]
        public System.Collections.Generic.List<ManualTaskTemplateTypes> SupportedFileTypes {
            get {
                return this.supportedFileTypesField;
            }
            set {
                this.supportedFileTypesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsImported {
            get {
                return this.isImportedField;
            }
            set {
                this.isImportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsLocallyExecutable {
            get {
                return this.isLocallyExecutableField;
            }
            set {
                this.isLocallyExecutableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public WorkflowStageType WorkflowStageType {
            get {
                return this.workflowStageTypeField;
            }
            set {
                this.workflowStageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaskFileType GeneratedFileType {
            get {
                return this.generatedFileTypeField;
            }
            set {
                this.generatedFileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeneratedFileTypeSpecified {
            get {
                return this.generatedFileTypeSpecified;
            }
            set {
                this.generatedFileTypeSpecified = value;
            }
        }
    }
}
