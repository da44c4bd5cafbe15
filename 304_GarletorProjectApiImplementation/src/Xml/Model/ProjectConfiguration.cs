#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Project))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectTemplate))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectConfiguration : GenericItemWithSettings {
        
        private System.Collections.Generic.List<LanguageDirection> languageDirectionsField;
        
        private TermbaseConfiguration termbaseConfigurationField;
        
        private System.Collections.Generic.List<SettingsBundle> settingsBundlesField;
        
        private ComplexTaskTemplate initialTaskTemplateField;
        
        private System.Collections.Generic.List<AnalysisBand> analysisBandsField;
        
        private System.Collections.Generic.List<ManualTaskTemplate> manualTaskTemplatesField;
        
        private System.Collections.Generic.List<User> usersField;
        
        private CascadeItem cascadeItemField;
        
        private string languageResourceFilePathField;
        
        public ProjectConfiguration() {
            this.languageDirectionsField = new System.Collections.Generic.List<LanguageDirection>();
            this.settingsBundlesField = new System.Collections.Generic.List<SettingsBundle>();
            this.analysisBandsField = new System.Collections.Generic.List<AnalysisBand>();
            this.manualTaskTemplatesField = new System.Collections.Generic.List<ManualTaskTemplate>();
            this.usersField = new System.Collections.Generic.List<User>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("LanguageDirection", IsNullable=false)]
        public System.Collections.Generic.List<LanguageDirection> LanguageDirections {
            get {
                return this.languageDirectionsField;
            }
            set {
                this.languageDirectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TermbaseConfiguration TermbaseConfiguration {
            get {
                return this.termbaseConfigurationField;
            }
            set {
                this.termbaseConfigurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("SettingsBundle", IsNullable=false)]
        public System.Collections.Generic.List<SettingsBundle> SettingsBundles {
            get {
                return this.settingsBundlesField;
            }
            set {
                this.settingsBundlesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ComplexTaskTemplate InitialTaskTemplate {
            get {
                return this.initialTaskTemplateField;
            }
            set {
                this.initialTaskTemplateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("AnalysisBand", IsNullable=false)]
        public System.Collections.Generic.List<AnalysisBand> AnalysisBands {
            get {
                return this.analysisBandsField;
            }
            set {
                this.analysisBandsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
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
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("User", IsNullable=false)]
        public System.Collections.Generic.List<User> Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public CascadeItem CascadeItem {
            get {
                return this.cascadeItemField;
            }
            set {
                this.cascadeItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LanguageResourceFilePath {
            get {
                return this.languageResourceFilePathField;
            }
            set {
                this.languageResourceFilePathField = value;
            }
        }
    }
}
