#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PhysicalTranslationMemory : GenericItem {
        
        private TranslationMemoryServer translationMemoryServerField;
        
        private System.Collections.Generic.List<Attribute> attributesField;
        
        private System.Collections.Generic.List<TextField> textFieldsField;
        
        private string nameField;
        
        private int targetLanguageField;
        
        private PhysicalTranslationMemoryType typeField;
        
        private bool loadedField;
        
        private string pathField;

        private string databaseServerNameField;

        private string containerField;
        
        public PhysicalTranslationMemory() {
            this.attributesField = new System.Collections.Generic.List<Attribute>();
            this.textFieldsField = new System.Collections.Generic.List<TextField>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TranslationMemoryServer TranslationMemoryServer {
            get {
                return this.translationMemoryServerField;
            }
            set {
                this.translationMemoryServerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<Attribute> Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<TextField> TextFields {
            get {
                return this.textFieldsField;
            }
            set {
                this.textFieldsField = value;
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
        public int TargetLanguage {
            get {
                return this.targetLanguageField;
            }
            set {
                this.targetLanguageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PhysicalTranslationMemoryType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Loaded {
            get {
                return this.loadedField;
            }
            set {
                this.loadedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DatabaseServerName
        {
            get
            {
                return this.databaseServerNameField;
            }
            set
            {
                this.databaseServerNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Container
        {
            get
            {
                return this.containerField;
            }
            set
            {
                this.containerField = value;
            }
        }

        /// <summary>
        /// Returns a copy of this instance with its own attribute and text field lists.
        /// </summary>
        public PhysicalTranslationMemory Copy()
        {
            PhysicalTranslationMemory clone = (PhysicalTranslationMemory)MemberwiseClone();
            clone.Attributes = new System.Collections.Generic.List<Attribute>();
            foreach (Attribute at in Attributes)
            {
                clone.Attributes.Add(at.Copy());
            }
            clone.TextFields = new System.Collections.Generic.List<TextField>();
            foreach (TextField tf in TextFields)
            {
                clone.TextFields.Add(tf.Copy());
            }
            return clone;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TranslationMemoryServer : GenericItem {
        
        private System.Collections.Generic.List<ServerConnectionProfile> serverConnectionProfilesField;
        
        private string nameField;
        
        private System.Guid defaultServerConnectionProfileGuidField;
        
        public TranslationMemoryServer() {
            this.serverConnectionProfilesField = new System.Collections.Generic.List<ServerConnectionProfile>();
            this.defaultServerConnectionProfileGuidField = System.Guid.Empty;
        }
        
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
        public System.Guid DefaultServerConnectionProfileGuid {
            get {
                return this.defaultServerConnectionProfileGuidField;
            }
            set {
                this.defaultServerConnectionProfileGuidField = value;
            }
        }

        /// <summary>
        /// Returns a deep clone of this instance.
        /// </summary>
        public TranslationMemoryServer Copy() {
            TranslationMemoryServer clone = new TranslationMemoryServer();
            clone.Guid = Guid;
            clone.ExternalId = ExternalId;
            clone.Name = Name;
            clone.DefaultServerConnectionProfileGuid = DefaultServerConnectionProfileGuid;
            foreach (ServerConnectionProfile scp in ServerConnectionProfiles)
            {
                clone.ServerConnectionProfiles.Add(scp.Copy());
            }
            return clone;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Attribute {
        
        private System.Collections.Generic.List<string> valuesField;
        
        private string nameField;
        
        public Attribute() {
            this.valuesField = new System.Collections.Generic.List<string>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Value", IsNullable=false)]
        public System.Collections.Generic.List<string> Values {
            get {
                return this.valuesField;
            }
            set {
                this.valuesField = value;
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

        /// <summary>
        /// Returns a deep clone of this instance.
        /// </summary>
        public Attribute Copy()
        {
            Attribute clone = new Attribute();
            clone.Name = Name;
            clone.Values.AddRange(Values);
            return clone;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TextField {
        
        private string nameField;
        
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

        /// <summary>
        /// Returns a deep clone of this instance.
        /// </summary>
        public TextField Copy()
        {
            return (TextField)MemberwiseClone();
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FileVersionStatus {
        
        private System.Guid fileStatusGuidField;
        
        private System.DateTime dateField;
        
        public FileVersionStatus() {
            this.fileStatusGuidField = System.Guid.Empty;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid FileStatusGuid {
            get {
                return this.fileStatusGuidField;
            }
            set {
                this.fileStatusGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Setting {
        
        private System.Xml.XmlElement anyField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute(Order=0)]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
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
    public class Language : GenericItemWithSettings {
        
        private WordCountInformation wordCountInformationField;
        
        private int lcidField;
        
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
        public int Lcid {
            get {
                return this.lcidField;
            }
            set {
                this.lcidField = value;
            }
        }

        /// <summary>
        /// Returns a shallow copy of this instance.
        /// </summary>
        public Language Copy()
        {
            return (Language)MemberwiseClone();
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SettingsGroup : GenericItem {
        
        private System.Collections.Generic.List<Setting> settingField;
        
        private string nameField;

        public SettingsGroup() {
            this.settingField = new System.Collections.Generic.List<Setting>();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Setting", Order=0)]
        public System.Collections.Generic.List<Setting> Setting {
            get {
                return this.settingField;
            }
            set {
                this.settingField = value;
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

        /// <summary>
        /// Get a setting by its name.
        /// </summary>
        /// <param name="name">the name of the setting to find.</param>
        /// <returns>the setting with the given name, or null when not found.</returns>
        public Setting FindSettingByName(string name)
        {
            foreach (Setting setting in Setting)
            {
                if (setting.Name == name)
                {
                    return setting;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a deep clone of this instance.
        /// </summary>
        public SettingsGroup Copy()
        {
            SettingsGroup clone = new SettingsGroup();
            clone.Guid = Guid;
            clone.ExternalId = ExternalId;
            clone.Name = Name;
            foreach (Setting st in Setting)
            {
                Setting s = new Setting();
                s.Name = st.Name;
                s.Any = (System.Xml.XmlElement)st.Any.CloneNode(true);
                clone.Setting.Add(s);
            }
            return clone;
        }

        public Setting GetSetting(string name) {
            foreach (Setting st in Setting) {
                if (st.Name == name) {
                    return st;
                }
            }
            return null;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FileTypeInformation : GenericItem {
        
        private string contentField;
        
        private string filterNameField;
        
        private FilterType filterTypeField;
        
        private string fileTypeNameField;
        
        private string fileExtensionsField;

        private string fileNameField;

        private string physicalPathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FilterName {
            get {
                return this.filterNameField;
            }
            set {
                this.filterNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FilterType FilterType {
            get {
                return this.filterTypeField;
            }
            set {
                this.filterTypeField = value;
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
        public string FileExtensions {
            get {
                return this.fileExtensionsField;
            }
            set {
                this.fileExtensionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PhysicalPath {
            get {
                return this.physicalPathField;
            }
            set {
                this.physicalPathField = value;
            }
        }

        /// <summary>
        /// Returns a deep clone of this instance.
        /// </summary>
        public FileTypeInformation Copy()
        {
            return (FileTypeInformation)MemberwiseClone();
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LanguageIndexPair : GenericItem {
        
        private Language languageField;
        
        private string indexNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Language Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IndexName {
            get {
                return this.indexNameField;
            }
            set {
                this.indexNameField = value;
            }
        }

        /// <summary>
        /// Returns a copy of this instance with a copy of its language.
        /// </summary>
        public LanguageIndexPair Copy()
        {
            LanguageIndexPair clone = (LanguageIndexPair)MemberwiseClone();
            clone.Language = this.Language.Copy();
            return clone;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Server {
        
        private ServerInfo serverInfoField;
        
        private SettingsGroup defaultSettingsField;
        
        private System.Collections.Generic.List<ProjectListItem> projectsField;
        
        private System.Collections.Generic.List<ProjectTemplateListItem> projectTemplatesField;
        
        private System.Collections.Generic.List<User> usersField;
        
        private System.Collections.Generic.List<Customer> customersField;
        
        private Workflow workflowField;
        
        private string versionField;
        
        public Server() {
            this.projectsField = new System.Collections.Generic.List<ProjectListItem>();
            this.projectTemplatesField = new System.Collections.Generic.List<ProjectTemplateListItem>();
            this.usersField = new System.Collections.Generic.List<User>();
            this.customersField = new System.Collections.Generic.List<Customer>();
        }
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SettingsGroup DefaultSettings {
            get {
                return this.defaultSettingsField;
            }
            set {
                this.defaultSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<ProjectListItem> Projects {
            get {
                return this.projectsField;
            }
            set {
                this.projectsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<ProjectTemplateListItem> ProjectTemplates {
            get {
                return this.projectTemplatesField;
            }
            set {
                this.projectTemplatesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<User> Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<Customer> Customers {
            get {
                return this.customersField;
            }
            set {
                this.customersField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Workflow Workflow {
            get {
                return this.workflowField;
            }
            set {
                this.workflowField = value;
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
        
        private static System.Xml.Serialization.XmlSerializer _serializer;
        
        /// <summary>
        /// Gets the XML serializer for the Server class.
        /// </summary>
        public static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializer == null)) {
                    _serializer = new Implementation.Xml.ServerSerialization.ServerSerializer();
                }
                return _serializer;
            }
        }
        
        /// <summary>
        /// Deserializes an instance of the Server class.
        /// </summary>
        public static Server Deserialize(string path) {
            using (System.IO.Stream s = System.IO.File.OpenRead(path)) {
                return ((Server)(Serializer.Deserialize(s)));
            }
        }
        
        /// <summary>
        /// Serializes the current Server object to a file.
        /// </summary>
        public void Serialize(string path) {
            using (System.IO.Stream s = System.IO.File.Create(path)) {
                Serializer.Serialize(s, this);
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class PackagePreviewInfo {
        
        private System.Collections.Generic.List<PackageTargetLanguage> targetLanguagesField;

        private System.Collections.Generic.List<PackageFile> filesField;

        private System.Guid packageGuidField;
        
        private string packageFileNameField;
        
        private PackageType typeField;
        
        private string projectNameField;
        
        private int sourceLanguageLcidField;
        
        private string sourceLanguageNameField;

        private string commentField;

        private bool alreadyImportedField;

        private static System.Xml.Serialization.XmlSerializer _serializer;

        public PackagePreviewInfo()
        {
            this.targetLanguagesField = new System.Collections.Generic.List<PackageTargetLanguage>();
            this.filesField = new System.Collections.Generic.List<PackageFile>();
            this.packageGuidField = System.Guid.Empty;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<PackageTargetLanguage> TargetLanguages {
            get {
                return this.targetLanguagesField;
            }
            set {
                this.targetLanguagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public System.Collections.Generic.List<PackageFile> Files {
            get {
                return this.filesField;
            }
            set {
                this.filesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PackageFileName {
            get {
                return this.packageFileNameField;
            }
            set {
                this.packageFileNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PackageType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ProjectName {
            get {
                return this.projectNameField;
            }
            set {
                this.projectNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int SourceLanguageLcid {
            get {
                return this.sourceLanguageLcidField;
            }
            set {
                this.sourceLanguageLcidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SourceLanguageName {
            get {
                return this.sourceLanguageNameField;
            }
            set {
                this.sourceLanguageNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Comment
        {
            get
            {
                return this.commentField;
            }
            set
            {
                this.commentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool AlreadyImported
        {
            get
            {
                return this.alreadyImportedField;
            }
            set
            {
                this.alreadyImportedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.Guid PackageGuid {
            get {
                return this.packageGuidField;
            }
            set {
                this.packageGuidField = value;
            }
        }

        /// <summary>
        /// Gets the XML serializer for the PackagePreviewInfo class.
        /// </summary>
        public static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializer == null)) {
                    _serializer = new Implementation.Xml.PackagePreviewInfoSerialization.PackagePreviewInfoSerializer();
                }
                return _serializer;
            }
        }
        
        /// <summary>
        /// Deserializes an instance of the PackagePreviewInfo class.
        /// </summary>
        public static PackagePreviewInfo Deserialize(string path) {
            using (System.IO.Stream s = System.IO.File.OpenRead(path)) {
                return ((PackagePreviewInfo)(Serializer.Deserialize(s)));
            }
        }
        
        /// <summary>
        /// Serializes the current PackagePreviewInfo object to a file.
        /// </summary>
        public void Serialize(string path) {
            using (System.IO.Stream s = System.IO.File.Create(path)) {
                Serializer.Serialize(s, this);
            }
        }
    }
}

namespace Garletor.ProjectApi.Implementation.Xml.ApplicationSerialization {
    using System;
    using System.Xml.Serialization;
    
    
    public class XmlSerializationWriterApplication : System.Xml.Serialization.XmlSerializationWriter {
        
        public void Write48_Application(object o) {
            WriteStartDocument();
            if ((o == null)) {
                WriteEmptyTag("Application", "");
                return;
            }
            TopLevelElement();
            Write47_Application("Application", "", ((Application)(o)), false, false);
        }
        
        private void Write47_Application(string n, string ns, Application o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(Application))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType(null, "");
            }
            WriteAttribute("Version", "", ((string)(o.Version)));
            System.Collections.Generic.List<ServerListItem> a_1 = ((System.Collections.Generic.List<ServerListItem>)(o.Servers));
            if ((a_1 != null)) {
                WriteStartElement("Servers", "", null, false);
                for (int ia = 0; (ia < a_1.Count); ia++) {
                    this.Write45_ServerListItem("ServerListItem", "", ((ServerListItem)(a_1[ia])), false, false);
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<TranslationMemoryServer> a_2 = ((System.Collections.Generic.List<TranslationMemoryServer>)(o.TranslationMemoryServers));
            if ((a_2 != null)) {
                WriteStartElement("TranslationMemoryServers", "", null, false);
                for (int ia = 0; (ia < a_2.Count); ia++) {
                    this.Write14_TranslationMemoryServer("TranslationMemoryServer", "", ((TranslationMemoryServer)(a_2[ia])), false, false);
                }
                WriteEndElement();
            }
            System.Collections.Generic.List<TermbaseServer> a_3 = ((System.Collections.Generic.List<TermbaseServer>)(o.TermbaseServers));
            if ((a_3 != null)) {
                WriteStartElement("TermbaseServers", "", null, false);
                for (int ia = 0; (ia < a_3.Count); ia++) {
                    this.Write32_TermbaseServer("TermbaseServer", "", ((TermbaseServer)(a_3[ia])), false, false);
                }
                WriteEndElement();
            }
            this.Write46_ConnectionOptions("ConnectionOptions", "", ((ConnectionOptions)(o.ConnectionOptions)), false, false);
            WriteEndElement(o);
        }
        
        private void Write46_ConnectionOptions(string n, string ns, ConnectionOptions o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ConnectionOptions))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ConnectionOptions", "");
            }
            if (o.UseProxyServerSpecified) {
                WriteAttribute("UseProxyServer", "", System.Xml.XmlConvert.ToString(o.UseProxyServer));
            }
            WriteAttribute("ProxyServerAddress", "", ((string)(o.ProxyServerAddress)));
            if (o.ProxyServerPortSpecified) {
                WriteAttribute("ProxyServerPort", "", System.Xml.XmlConvert.ToString(o.ProxyServerPort));
            }
            WriteEndElement(o);
        }
        
        private void Write32_TermbaseServer(string n, string ns, TermbaseServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TermbaseServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("TermbaseServer", "");
            }
            WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(o.Guid));
            WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            WriteAttribute("DefaultProfileGuid", "", System.Xml.XmlConvert.ToString(o.DefaultProfileGuid));
            WriteAttribute("Name", "", ((string)(o.Name)));
            System.Collections.Generic.List<ServerConnectionProfile> a_4 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.Profiles));
            if ((a_4 != null)) {
                WriteStartElement("Profiles", "", null, false);
                for (int ia = 0; (ia < a_4.Count); ia++) {
                    this.Write13_ServerConnectionProfile("Profile", "", ((ServerConnectionProfile)(a_4[ia])), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        private void Write13_ServerConnectionProfile(string n, string ns, ServerConnectionProfile o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerConnectionProfile))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ServerConnectionProfile", "");
            }
            WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(o.Guid));
            WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            WriteAttribute("Name", "", ((string)(o.Name)));
            WriteAttribute("Type", "", this.Write12_ServerType(o.Type));
            WriteAttribute("Server", "", ((string)(o.Server)));
            WriteAttribute("Port", "", System.Xml.XmlConvert.ToString(o.Port));
            WriteAttribute("UseSecureConnection", "", System.Xml.XmlConvert.ToString(o.UseSecureConnection));
            WriteEndElement(o);
        }
        
        private string Write12_ServerType(ServerType v) {
            string s = null;
            switch (v) {
                case ServerType.SynergyServer: s = "SynergyServer"; break;
                case ServerType.TranslationMemoryServer: s = "TranslationMemoryServer"; break;
                case ServerType.AnywhereTranslationMemoryServer: s = "AnywhereTranslationMemoryServer"; break;
                case ServerType.TermbaseServer: s = "TermbaseServer"; break;
                case ServerType.AnywhereTermbaseServer: s = "AnywhereTermbaseServer"; break;
                default:
                    throw this.CreateInvalidEnumValueException(((long)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture), "Garletor.ProjectApi.Implementation.Xml.ServerType");
            }
            return s;
        }
        
        private void Write14_TranslationMemoryServer(string n, string ns, TranslationMemoryServer o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(TranslationMemoryServer))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("TranslationMemoryServer", "");
            }
            WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(o.Guid));
            WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString(o.DefaultServerConnectionProfileGuid));
            WriteAttribute("Name", "", ((string)(o.Name)));
            System.Collections.Generic.List<ServerConnectionProfile> a_4 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
            if ((a_4 != null)) {
                WriteStartElement("ServerConnectionProfiles", "", null, false);
                for (int ia = 0; (ia < a_4.Count); ia++) {
                    this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(a_4[ia])), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        private void Write45_ServerListItem(string n, string ns, ServerListItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerListItem))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ServerListItem", "");
            }
            WriteAttribute("Guid", "", System.Xml.XmlConvert.ToString(o.Guid));
            WriteAttribute("ExternalId", "", ((string)(o.ExternalId)));
            WriteAttribute("LocalDataFolder", "", ((string)(o.LocalDataFolder)));
            this.Write44_ServerInfo("ServerInfo", "", ((ServerInfo)(o.ServerInfo)), false, false);
            WriteEndElement(o);
        }
        
        private void Write44_ServerInfo(string n, string ns, ServerInfo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) {
                    this.WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((needType == false)) {
                System.Type t = o.GetType();
                if ((t != typeof(ServerInfo))) {
                    throw this.CreateUnknownTypeException(o);
                }
            }
            WriteStartElement(n, ns, o, false, null);
            if ((needType == true)) {
                WriteXsiType("ServerInfo", "");
            }
            WriteAttribute("Name", "", ((string)(o.Name)));
            WriteAttribute("DefaultServerConnectionProfileGuid", "", System.Xml.XmlConvert.ToString(o.DefaultServerConnectionProfileGuid));
            System.Collections.Generic.List<ServerConnectionProfile> a_2 = ((System.Collections.Generic.List<ServerConnectionProfile>)(o.ServerConnectionProfiles));
            if ((a_2 != null)) {
                WriteStartElement("ServerConnectionProfiles", "", null, false);
                for (int ia = 0; (ia < a_2.Count); ia++) {
                    this.Write13_ServerConnectionProfile("ServerConnectionProfile", "", ((ServerConnectionProfile)(a_2[ia])), false, false);
                }
                WriteEndElement();
            }
            WriteEndElement(o);
        }
        
        protected override void InitCallbacks() {
        }
    }
}

#pragma warning restore 1591
