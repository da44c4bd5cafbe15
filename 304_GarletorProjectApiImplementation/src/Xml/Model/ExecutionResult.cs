#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExecutionResult {
        
        private System.Collections.Generic.List<ExecutionMessage> messagesField;
        
        private System.Guid guidField;
        
        public ExecutionResult() {
            this.messagesField = new System.Collections.Generic.List<ExecutionMessage>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Messages", Order=0)]
        public System.Collections.Generic.List<ExecutionMessage> Messages {
            get {
                return this.messagesField;
            }
            set {
                this.messagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
    }
}
