#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectTemplateListItem : GenericItem {
        
        private GeneralProjectTemplateInfo projectTemplateInfoField;
        
        private string projectTemplateFilePathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public GeneralProjectTemplateInfo ProjectTemplateInfo {
            get {
                return this.projectTemplateInfoField;
            }
            set {
                this.projectTemplateInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProjectTemplateFilePath {
            get {
                return this.projectTemplateFilePathField;
            }
            set {
                this.projectTemplateFilePathField = value;
            }
        }
    }
}
