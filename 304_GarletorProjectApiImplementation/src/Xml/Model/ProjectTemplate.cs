#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectTemplate : ProjectConfiguration {
        
        private GeneralProjectTemplateInfo generalProjectTemplateInfoField;
        
        private FilterConfiguration filterConfigurationField;
        
        private string sourceLanguageField;
        
        private string masterTranslationMemoryField;
        
        private string referenceTranslationMemoryField;
        
        private string masterTermbaseField;
        
        private string workflowField;
        
        private string versionField;
        
        private string targetLanguagesField;
        
        private string termbasesField;
        
        private string masterTermbaseIndexesField;
        
        private string settingsGroupsField;
        
        private string fileTypesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GeneralProjectTemplateInfo GeneralProjectTemplateInfo {
            get {
                return this.generalProjectTemplateInfoField;
            }
            set {
                this.generalProjectTemplateInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public FilterConfiguration FilterConfiguration {
            get {
                return this.filterConfigurationField;
            }
            set {
                this.filterConfigurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string SourceLanguage {
            get {
                return this.sourceLanguageField;
            }
            set {
                this.sourceLanguageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MasterTranslationMemory {
            get {
                return this.masterTranslationMemoryField;
            }
            set {
                this.masterTranslationMemoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string ReferenceTranslationMemory {
            get {
                return this.referenceTranslationMemoryField;
            }
            set {
                this.referenceTranslationMemoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MasterTermbase {
            get {
                return this.masterTermbaseField;
            }
            set {
                this.masterTermbaseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Workflow {
            get {
                return this.workflowField;
            }
            set {
                this.workflowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TargetLanguages {
            get {
                return this.targetLanguagesField;
            }
            set {
                this.targetLanguagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Termbases {
            get {
                return this.termbasesField;
            }
            set {
                this.termbasesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string MasterTermbaseIndexes {
            get {
                return this.masterTermbaseIndexesField;
            }
            set {
                this.masterTermbaseIndexesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string SettingsGroups {
            get {
                return this.settingsGroupsField;
            }
            set {
                this.settingsGroupsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FileTypes {
            get {
                return this.fileTypesField;
            }
            set {
                this.fileTypesField = value;
            }
        }
    }
}
