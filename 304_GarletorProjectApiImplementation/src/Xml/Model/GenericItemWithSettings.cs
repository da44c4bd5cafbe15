#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LanguageDirection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LanguageFile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProjectConfiguration))]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GenericItemWithSettings : GenericItem {
        
        private System.Guid settingsBundleGuidField;
        
        private System.Guid settingsGroupGuidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid SettingsBundleGuid {
            get {
                return this.settingsBundleGuidField;
            }
            set {
                this.settingsBundleGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid SettingsGroupGuid {
            get {
                return this.settingsGroupGuidField;
            }
            set {
                this.settingsGroupGuidField = value;
            }
        }
    }
}
