#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProjectTasks {
        
        private System.Collections.Generic.List<Task> itemsField;
        
        public ProjectTasks() {
            this.itemsField = new System.Collections.Generic.List<Task>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AutomaticTask", typeof(AutomaticTask), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("ManualTask", typeof(ManualTask), Order=0)]
        public System.Collections.Generic.List<Task> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
}
