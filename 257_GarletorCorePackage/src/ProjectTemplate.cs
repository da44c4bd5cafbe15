namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class ProjectTemplate : ProjectConfiguration {
        
        private GeneralProjectTemplateInfo generalProjectTemplateInfoField;
        
        private FilterConfiguration filterConfigurationField;
        
        private string versionField;
        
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
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
