#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectListItem : GenericItem {
        
        private GeneralProjectInfo projectInfoField;
        
        private SettingsBundle settingsBundleField;
        
        private string projectFilePathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GeneralProjectInfo ProjectInfo {
            get {
                return this.projectInfoField;
            }
            set {
                this.projectInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SettingsBundle SettingsBundle {
            get {
                return this.settingsBundleField;
            }
            set {
                this.settingsBundleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProjectFilePath {
            get {
                return this.projectFilePathField;
            }
            set {
                this.projectFilePathField = value;
            }
        }
    }
}
