namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ServerListItem : GenericItem {
        
        private ServerInfo serverInfoField;
        
        private string localDataFolderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServerInfo ServerInfo {
            get {
                return this.serverInfoField;
            }
            set {
                this.serverInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LocalDataFolder {
            get {
                return this.localDataFolderField;
            }
            set {
                this.localDataFolderField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ServerInfo {
        
        private System.Collections.Generic.List<ServerConnectionProfile> serverConnectionProfilesField = new System.Collections.Generic.List<ServerConnectionProfile>();
        
        private System.Guid defaultServerConnectionProfileGuidField = System.Guid.Empty;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<ServerConnectionProfile> ServerConnectionProfiles {
            get {
                return this.serverConnectionProfilesField;
            }
            set {
                this.serverConnectionProfilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid DefaultServerConnectionProfileGuid {
            get {
                return this.defaultServerConnectionProfileGuidField;
            }
            set {
                this.defaultServerConnectionProfileGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ConnectionOptions {
        
        private bool useProxyServerField;
        
        private bool useProxyServerFieldSpecified;
        
        private string proxyServerAddressField;
        
        private int proxyServerPortField;
        
        private bool proxyServerPortFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool UseProxyServer {
            get {
                return this.useProxyServerField;
            }
            set {
                this.useProxyServerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseProxyServerSpecified {
            get {
                return this.useProxyServerFieldSpecified;
            }
            set {
                this.useProxyServerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProxyServerAddress {
            get {
                return this.proxyServerAddressField;
            }
            set {
                this.proxyServerAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ProxyServerPort {
            get {
                return this.proxyServerPortField;
            }
            set {
                this.proxyServerPortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProxyServerPortSpecified {
            get {
                return this.proxyServerPortFieldSpecified;
            }
            set {
                this.proxyServerPortFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PackageTargetLanguage {
        
        private int languageLcidField;
        
        private string languageNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LanguageLcid {
            get {
                return this.languageLcidField;
            }
            set {
                this.languageLcidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LanguageName {
            get {
                return this.languageNameField;
            }
            set {
                this.languageNameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PackageFile {
        
        private WordCountInformation wordCountInformationField;
        
        private System.Guid guidField = System.Guid.Empty;
        
        private string nameField;
        
        private int languageLcidField;
        
        private string languageNameField;
        
        private string fileTypeNameField;
        
        private FileRole roleField;
        
        private string fileStatusNameField;
        
        private string expectedFileStatusNameField;
        
        private string dueDateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WordCountInformation WordCountInformation {
            get {
                return this.wordCountInformationField;
            }
            set {
                this.wordCountInformationField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int LanguageLcid {
            get {
                return this.languageLcidField;
            }
            set {
                this.languageLcidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string LanguageName {
            get {
                return this.languageNameField;
            }
            set {
                this.languageNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileTypeName {
            get {
                return this.fileTypeNameField;
            }
            set {
                this.fileTypeNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FileRole Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileStatusName {
            get {
                return this.fileStatusNameField;
            }
            set {
                this.fileStatusNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ExpectedFileStatusName {
            get {
                return this.expectedFileStatusNameField;
            }
            set {
                this.expectedFileStatusNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DueDate {
            get {
                return this.dueDateField;
            }
            set {
                this.dueDateField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WordCountInformation {
        
        private int matchesContextTmField;
        
        private int matches100Field;
        
        private int matchesFuzzy1Field;
        
        private int matchesFuzzy2Field;
        
        private int matchesFuzzy3Field;
        
        private int matchesFuzzy4Field;
        
        private int noMatchesField;
        
        private int repetitionsField;
        
        private int totalField;
        
        private int untranslatedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MatchesContextTm {
            get {
                return this.matchesContextTmField;
            }
            set {
                this.matchesContextTmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Matches100 {
            get {
                return this.matches100Field;
            }
            set {
                this.matches100Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MatchesFuzzy1 {
            get {
                return this.matchesFuzzy1Field;
            }
            set {
                this.matchesFuzzy1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MatchesFuzzy2 {
            get {
                return this.matchesFuzzy2Field;
            }
            set {
                this.matchesFuzzy2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MatchesFuzzy3 {
            get {
                return this.matchesFuzzy3Field;
            }
            set {
                this.matchesFuzzy3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MatchesFuzzy4 {
            get {
                return this.matchesFuzzy4Field;
            }
            set {
                this.matchesFuzzy4Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int NoMatches {
            get {
                return this.noMatchesField;
            }
            set {
                this.noMatchesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Repetitions {
            get {
                return this.repetitionsField;
            }
            set {
                this.repetitionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Untranslated {
            get {
                return this.untranslatedField;
            }
            set {
                this.untranslatedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TranslationMemory {
        
        private System.Collections.Generic.List<PhysicalTranslationMemory> physicalTranslationMemoriesField = new System.Collections.Generic.List<PhysicalTranslationMemory>();
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<PhysicalTranslationMemory> PhysicalTranslationMemories {
            get {
                return this.physicalTranslationMemoriesField;
            }
            set {
                this.physicalTranslationMemoriesField = value;
            }
        }
        
        public TranslationMemory Copy() {
            TranslationMemory copy = new TranslationMemory();
            foreach (PhysicalTranslationMemory physicalTranslationMemory in this.PhysicalTranslationMemories) {
                copy.PhysicalTranslationMemories.Add(physicalTranslationMemory.Copy());
            }
            return copy;
        }
    }
}
