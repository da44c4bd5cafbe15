#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FilterConfiguration {
        
        private string filterManagerConfigFileContentField;
        
        private System.Collections.Generic.List<FilterDefinition> filterDefinitionsField;
        
        public FilterConfiguration() {
            this.filterDefinitionsField = new System.Collections.Generic.List<FilterDefinition>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FilterManagerConfigFileContent {
            get {
                return this.filterManagerConfigFileContentField;
            }
            set {
                this.filterManagerConfigFileContentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FilterDefinition", IsNullable=false)]
        public System.Collections.Generic.List<FilterDefinition> FilterDefinitions {
            get {
                return this.filterDefinitionsField;
            }
            set {
                this.filterDefinitionsField = value;
            }
        }
    }
}
