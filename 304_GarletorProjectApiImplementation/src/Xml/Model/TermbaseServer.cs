#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TermbaseServer : GenericItem {
        
        private string serverConnectionUriField;
        
        private System.Guid defaultProfileGuidField;
        
        private string nameField;
        
        private System.Collections.Generic.List<ServerConnectionProfile> profilesField;
        
        public TermbaseServer() {
            this.profilesField = new System.Collections.Generic.List<ServerConnectionProfile>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ServerConnectionUri {
            get {
                return this.serverConnectionUriField;
            }
            set {
                this.serverConnectionUriField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Guid DefaultProfileGuid {
            get {
                return this.defaultProfileGuidField;
            }
            set {
                this.defaultProfileGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public System.Collections.Generic.List<ServerConnectionProfile> Profiles {
            get {
                return this.profilesField;
            }
            set {
                this.profilesField = value;
            }
        }
    }
}
