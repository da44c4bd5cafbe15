#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CascadeItem {
        
        private System.Collections.Generic.List<CascadeEntryItem> cascadeEntryItemField;
        
        private bool overrideParentField;
        
        private bool stopSearchingWhenResultsFoundField;
        
        public CascadeItem() {
            this.cascadeEntryItemField = new System.Collections.Generic.List<CascadeEntryItem>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CascadeEntryItem", Order=0)]
        public System.Collections.Generic.List<CascadeEntryItem> CascadeEntryItem {
            get {
                return this.cascadeEntryItemField;
            }
            set {
                this.cascadeEntryItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool OverrideParent {
            get {
                return this.overrideParentField;
            }
            set {
                this.overrideParentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool StopSearchingWhenResultsFound {
            get {
                return this.stopSearchingWhenResultsFoundField;
            }
            set {
                this.stopSearchingWhenResultsFoundField = value;
            }
        }
    }
}
