#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Workflow : GenericItem {
        
        private System.Collections.Generic.List<ComplexTaskTemplate> complexTaskTemplatesField;
        
        private System.Collections.Generic.List<FileStatus> fileStatusesField;
        
        private System.Collections.Generic.List<ManualTaskTemplate> manualTaskTemplatesField;
        
        private System.Collections.Generic.List<AutomaticTaskTemplate> automaticTaskTemplatesField;
        
        private System.Guid initialTaskTemplateGuidField;
        
        public Workflow() {
            this.complexTaskTemplatesField = new System.Collections.Generic.List<ComplexTaskTemplate>();
            this.fileStatusesField = new System.Collections.Generic.List<FileStatus>();
            this.manualTaskTemplatesField = new System.Collections.Generic.List<ManualTaskTemplate>();
            this.automaticTaskTemplatesField = new System.Collections.Generic.List<AutomaticTaskTemplate>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ComplexTaskTemplate", IsNullable=false)]
        public System.Collections.Generic.List<ComplexTaskTemplate> ComplexTaskTemplates {
            get {
                return this.complexTaskTemplatesField;
            }
            set {
                this.complexTaskTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.List<FileStatus> FileStatuses {
            get {
                return this.fileStatusesField;
            }
            set {
                this.fileStatusesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ManualTaskTemplate", IsNullable=false)]
        public System.Collections.Generic.List<ManualTaskTemplate> ManualTaskTemplates {
            get {
                return this.manualTaskTemplatesField;
            }
            set {
                this.manualTaskTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AutomaticTaskTemplate", IsNullable=false)]
        public System.Collections.Generic.List<AutomaticTaskTemplate> AutomaticTaskTemplates {
            get {
                return this.automaticTaskTemplatesField;
            }
            set {
                this.automaticTaskTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid InitialTaskTemplateGuid {
            get {
                return this.initialTaskTemplateGuidField;
            }
            set {
                this.initialTaskTemplateGuidField = value;
            }
        }
    }
}
