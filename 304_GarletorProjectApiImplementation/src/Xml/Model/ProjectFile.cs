#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectFile : GenericItem {
        
        private System.Collections.Generic.List<string> specificTargetLanguagesField;
        
        private System.Collections.Generic.List<LanguageFile> languageFilesField;
        
        private System.Collections.Generic.List<PreviousBilingualFile> previousBilingualFilesField;
        
        private string pathField;
        
        private FileRole roleField;
        
        private string nameField;
        
        private System.Guid parentProjectFileGuidField;
        
        private string filterDefinitionIdField;
        
        private string typeField;
        
        private System.Guid fileTypeInformationGuidField;
        
        public ProjectFile() {
            this.specificTargetLanguagesField = new System.Collections.Generic.List<string>();
            this.languageFilesField = new System.Collections.Generic.List<LanguageFile>();
            this.previousBilingualFilesField = new System.Collections.Generic.List<PreviousBilingualFile>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SpecificTargetLanguage", IsNullable=false)]
        public System.Collections.Generic.List<string> SpecificTargetLanguages {
            get {
                return this.specificTargetLanguagesField;
            }
            set {
                this.specificTargetLanguagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageFile", IsNullable=false)]
        public System.Collections.Generic.List<LanguageFile> LanguageFiles {
            get {
                return this.languageFilesField;
            }
            set {
                this.languageFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("PreviousBilingualFile", IsNullable=false)]
        public System.Collections.Generic.List<PreviousBilingualFile> PreviousBilingualFiles {
            get {
                return this.previousBilingualFilesField;
            }
            set {
                this.previousBilingualFilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FileRole Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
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
        public System.Guid ParentProjectFileGuid {
            get {
                return this.parentProjectFileGuidField;
            }
            set {
                this.parentProjectFileGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilterDefinitionId {
            get {
                return this.filterDefinitionIdField;
            }
            set {
                this.filterDefinitionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid FileTypeInformationGuid {
            get {
                return this.fileTypeInformationGuidField;
            }
            set {
                this.fileTypeInformationGuidField = value;
            }
        }
    }
}
