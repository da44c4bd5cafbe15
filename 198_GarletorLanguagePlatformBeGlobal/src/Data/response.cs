/*
 * These classes give XmlSerializer the shape of the service's XML reply, so a received document
 * can be turned into objects and back. Reading starts at response, which carries a few text
 * metadata values and one response_data child. That child keeps every payload element in one Items
 * array, with a parallel ItemsElementName array telling which element each item came from. Nested
 * classes hold the lists (packages, time zones, language pairs, users, comments) and the usage
 * counters, whose count and limit halves share one shape. Every leaf value is kept as a string, so
 * callers do all parsing and conversion themselves.
 */
namespace Garletor.LanguagePlatform.BeGlobalCommunity.Data {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="https://communityapi.translation-service.example/v1")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="https://communityapi.translation-service.example/v1", IsNullable=false)]
    public partial class response {
        
        /// <summary>
        /// The root and all its children are matched only in the namespace given in the class
        /// attributes. A document whose root element is in another namespace, or none, is refused
        /// by XmlSerializer.Deserialize with an InvalidOperationException instead of producing an
        /// empty object.
        /// </summary>
        private string service_versionField;
        
        /// <summary>
        /// The private fields are what runtime serialization copies under [Serializable], while
        /// XmlSerializer goes through the public properties. Keep each field and its property in
        /// step when renaming or retyping either.
        /// </summary>
        private string requested_urlField;
        
        private string request_typeField;
        
        /// <summary>
        /// Stored as the raw element text, so nothing here checks or converts a date or time.
        /// Callers needing a DateTime must parse it with the format the reply actually uses.
        /// </summary>
        private string request_timeField;
        
        /// <summary>
        /// Kept as text even when it holds digits, so equality checks against it are string
        /// comparisons.
        /// </summary>
        private string user_idField;
        
        /// <summary>
        /// Everything beyond the root's metadata is reached through this one child. It stays null
        /// if the reply has no response_data element, so check it before reading Items.
        /// </summary>
        private response_data_type response_dataField;
        
        /// <remarks/>
        public string service_version {
            // Because the class carries DebuggerStepThrough, stepping into these plain accessors
            // in a debugger passes over them.
            get {
                return this.service_versionField;
            }
            set {
                this.service_versionField = value;
            }
        }
        
        /// <remarks/>
        public string requested_url {
            get {
                return this.requested_urlField;
            }
            set {
                this.requested_urlField = value;
            }
        }
        
        /// <remarks/>
        public string request_type {
            get {
                return this.request_typeField;
            }
            set {
                this.request_typeField = value;
            }
        }
        
        /// <remarks/>
        public string request_time {
            get {
                return this.request_timeField;
            }
            set {
                this.request_timeField = value;
            }
        }
        
        /// <remarks/>
        public string user_id {
            get {
                return this.user_idField;
            }
            set {
                this.user_idField = value;
            }
        }
        
        /// <remarks/>
        public response_data_type response_data {
            get {
                return this.response_dataField;
            }
            set {
                this.response_dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class response_data_type {
        
        /// <summary>
        /// Holds one entry per recognised child of response_data, in document order. Each entry is
        /// either a string or one of the list and detail classes named in the attributes on Items.
        /// The field starts as null.
        /// </summary>
        private object[] itemsField;
        
        /// <summary>
        /// Runs parallel to itemsField: entry i names the element that produced itemsField[i]. The
        /// pairing is needed because most element names map to string, so the runtime type of an
        /// item alone cannot tell an email value from a name or an error value.
        /// </summary>
        private ItemsChoiceType[] itemsElementNameField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("active", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("api_key", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("comment", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("comments", typeof(comment_types))]
        [global::System.Xml.Serialization.XmlElementAttribute("confirmed", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("custom", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("description", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("email", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("error", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("first_name", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("id", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("input_encoding", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("input_format", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("job_id", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("language_pairs", typeof(language_pair_types))]
        [global::System.Xml.Serialization.XmlElementAttribute("last_name", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("lpid", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_bytes_daily", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_bytes_lifetime", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_translations_daily", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_translations_lifetime", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_words_daily", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("max_words_lifetime", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("name", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("output_format", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("package_id", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("packages", typeof(packages_get_types))]
        [global::System.Xml.Serialization.XmlElementAttribute("progress", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("rate_in_wpm", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("retrieval_url", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("search_count", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("server", typeof(server_info_type))]
        [global::System.Xml.Serialization.XmlElementAttribute("source_language", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("state", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("target_language", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("timezone_id", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("timezones", typeof(timezone_types))]
        [global::System.Xml.Serialization.XmlElementAttribute("translation_signature", typeof(string))]
        [global::System.Xml.Serialization.XmlElementAttribute("user", typeof(user_type))]
        [global::System.Xml.Serialization.XmlElementAttribute("user_current_usage", typeof(user_current_usage_type))]
        [global::System.Xml.Serialization.XmlElementAttribute("users", typeof(user_types))]
        [global::System.Xml.Serialization.XmlElementAttribute("word_count", typeof(string))]
        [global::System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            // To read one value, find the index i where ItemsElementName[i] names the wanted
            // element, then cast Items[i] to the type its attribute lists. For example, the error
            // element yields a string and the packages element yields packages_get_types; casting
            // to any other type throws InvalidCastException.
            get {
                return this.itemsField;
            }
            set {
                // Assigning this array does not touch ItemsElementName. When building a reply to
                // serialize, set both arrays with the same length and matching order, or the
                // writer cannot pair items with element names.
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            // XmlIgnore keeps this array from being written as an element of its own. While
            // reading, XmlSerializer fills it purely from the element names it meets, one entry
            // per item.
            get {
                return this.itemsElementNameField;
            }
            set {
                // Entries must be values of the choice enum that match the attribute list on
                // Items. An entry whose element expects string but whose item holds a complex
                // object cannot be written.
                this.itemsElementNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class comment_types {
        
        /// <summary>
        /// XmlElement on an array flattens it. Each comment_type is therefore read from a repeated
        /// user_types element placed directly under comments, with no extra wrapper, and the array
        /// keeps their order.
        /// </summary>
        private comment_type[] user_typesField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("user_types")]
        public comment_type[] user_types {
            get {
                return this.user_typesField;
            }
            set {
                this.user_typesField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class comment_type {
        
        /// <summary>
        /// Holds the text of one comment element unchanged, including any whitespace the reply
        /// carries.
        /// </summary>
        private string commentField;
        
        /// <remarks/>
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class timezone_types {
        
        /// <summary>
        /// Filled from repeated timezone elements directly under timezones. Zero such elements give
        /// no entries and the field may stay null, so guard before looping.
        /// </summary>
        private timezone_type[] timezoneField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("timezone")]
        public timezone_type[] timezone {
            get {
                return this.timezoneField;
            }
            set {
                this.timezoneField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class timezone_type {
        
        private string idField;
        
        private string locationField;
        
        /// <summary>
        /// The offset stays as text. Nothing converts it to a TimeSpan, so any arithmetic on it
        /// needs the caller's own parsing of the reply's format.
        /// </summary>
        private string gmtField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <remarks/>
        public string gmt {
            get {
                return this.gmtField;
            }
            set {
                this.gmtField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class packages_get_types {
        
        /// <summary>
        /// Each packages_get_type comes from one repeated package element under packages, in
        /// document order. Duplicate ids are kept as separate entries, with no merging.
        /// </summary>
        private packages_get_type[] packageField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("package")]
        public packages_get_type[] package {
            get {
                return this.packageField;
            }
            set {
                this.packageField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class packages_get_type {
        
        /// <summary>
        /// All package attributes are plain strings, including ones that look numeric or boolean,
        /// so a missing element yields null rather than zero or false.
        /// </summary>
        private string idField;
        
        private string nameField;
        
        private string descriptionField;
        
        /// <summary>
        /// Quota values such as this one arrive as strings, and comparing them as text misorders
        /// them: ordinally "100" sorts before "20". Parse to a number before comparing or summing.
        /// </summary>
        private string max_words_dailyField;
        
        private string max_words_lifetimeField;
        
        private string max_translations_dailyField;
        
        private string max_translations_lifetimeField;
        
        /// <summary>
        /// Flag-like values such as custom and active stay strings. bool.Parse accepts only "true"
        /// or "false" in any letter case, so a value such as "1" would throw FormatException; check
        /// the real values before converting.
        /// </summary>
        private string customField;
        
        private string activeField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public string max_words_daily {
            get {
                return this.max_words_dailyField;
            }
            set {
                this.max_words_dailyField = value;
            }
        }
        
        /// <remarks/>
        public string max_words_lifetime {
            get {
                return this.max_words_lifetimeField;
            }
            set {
                this.max_words_lifetimeField = value;
            }
        }
        
        /// <remarks/>
        public string max_translations_daily {
            get {
                return this.max_translations_dailyField;
            }
            set {
                this.max_translations_dailyField = value;
            }
        }
        
        /// <remarks/>
        public string max_translations_lifetime {
            get {
                return this.max_translations_lifetimeField;
            }
            set {
                this.max_translations_lifetimeField = value;
            }
        }
        
        /// <remarks/>
        public string custom {
            get {
                return this.customField;
            }
            set {
                this.customField = value;
            }
        }
        
        /// <remarks/>
        public string active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class lifetime_limitations_type {
        
        /// <summary>
        /// count and limit share limitations_type, so a counter and its ceiling sit at matching
        /// paths under this node. For example, count.input_words lines up with limit.input_words.
        /// </summary>
        private limitations_type countField;
        
        private limitations_type limitField;
        
        /// <remarks/>
        public limitations_type count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public limitations_type limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class limitations_type {
        
        /// <summary>
        /// Each measure is a string; a reply that omits one leaves it null, so a reader needs a
        /// null check before parsing.
        /// </summary>
        private string translationsField;
        
        private string input_wordsField;
        
        private string input_bytesField;
        
        /// <remarks/>
        public string translations {
            get {
                return this.translationsField;
            }
            set {
                this.translationsField = value;
            }
        }
        
        /// <remarks/>
        public string input_words {
            get {
                return this.input_wordsField;
            }
            set {
                this.input_wordsField = value;
            }
        }
        
        /// <remarks/>
        public string input_bytes {
            get {
                return this.input_bytesField;
            }
            set {
                this.input_bytesField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class daily_limitations_type {
        
        /// <summary>
        /// Same members as lifetime_limitations_type but a separate class, so an instance of one
        /// cannot be assigned where the other is expected without copying its two parts.
        /// </summary>
        private limitations_type countField;
        
        private limitations_type limitField;
        
        /// <remarks/>
        public limitations_type count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        public limitations_type limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class user_current_usage_type {
        
        /// <summary>
        /// Reached from Items when the element is user_current_usage; the item must then be cast to
        /// this class.
        /// </summary>
        private limitations_type user_idField;
        
        /// <summary>
        /// A full path into the counters reads daily.count.translations or
        /// lifetime.limit.input_bytes. Each step can be null if the reply leaves out that element.
        /// </summary>
        private daily_limitations_type dailyField;
        
        private lifetime_limitations_type lifetimeField;
        
        /// <remarks/>
        public limitations_type user_id {
            get {
                return this.user_idField;
            }
            set {
                this.user_idField = value;
            }
        }
        
        /// <remarks/>
        public daily_limitations_type daily {
            get {
                return this.dailyField;
            }
            set {
                this.dailyField = value;
            }
        }
        
        /// <remarks/>
        public lifetime_limitations_type lifetime {
            get {
                return this.lifetimeField;
            }
            set {
                this.lifetimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class server_info_type {
        
        /// <summary>
        /// Version text from the server element, left unparsed. Ordering two versions by string
        /// comparison does not order them numerically.
        /// </summary>
        private string versionField;
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class language_pair_types {
        
        /// <summary>
        /// Filled from repeated language_pair elements directly under language_pairs, so the order
        /// follows the reply and an empty list may leave the field null.
        /// </summary>
        private language_pair_type[] language_pairField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("language_pair")]
        public language_pair_type[] language_pair {
            get {
                return this.language_pairField;
            }
            set {
                this.language_pairField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class language_pair_type {
        
        private string idField;
        
        private string domainField;
        
        private string versionField;
        
        private string typeField;
        
        /// <summary>
        /// Kept as text, like the other flags here, so the caller decides which values count as
        /// enabled.
        /// </summary>
        private string trust_score_enabledField;
        
        /// <summary>
        /// Both ends of a pair are full language_type records rather than bare codes. Matching a
        /// pair against a wanted language means comparing one of the id, name or abbreviation
        /// strings.
        /// </summary>
        private language_type source_languageField;
        
        private language_type target_languageField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string domain {
            get {
                return this.domainField;
            }
            set {
                this.domainField = value;
            }
        }
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string trust_score_enabled {
            get {
                return this.trust_score_enabledField;
            }
            set {
                this.trust_score_enabledField = value;
            }
        }
        
        /// <remarks/>
        public language_type source_language {
            get {
                return this.source_languageField;
            }
            set {
                this.source_languageField = value;
            }
        }
        
        /// <remarks/>
        public language_type target_language {
            get {
                return this.target_languageField;
            }
            set {
                this.target_languageField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class language_type {
        
        private string idField;
        
        private string nameField;
        
        /// <summary>
        /// Stored exactly as received, without case folding, so a lookup keyed on it must pick its
        /// own comparison rules.
        /// </summary>
        private string abbreviationField;
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string abbreviation {
            get {
                return this.abbreviationField;
            }
            set {
                this.abbreviationField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="https://communityapi.translation-service.example/v1")]
    public partial class user_types {
        
        /// <summary>
        /// A C# member cannot share its enclosing type's name, which is why this one is called
        /// user_types1. The XmlElement attribute maps it back to repeated user_types elements in
        /// the XML.
        /// </summary>
        private user_type[] user_types1Field;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("user_types")]
        public user_type[] user_types1 {
            // Holds one user_type per repeated user_types element, in document order. The field
            // starts as null and stays so if no such element appears.
            get {
                return this.user_types1Field;
            }
            set {
                this.user_types1Field = value;
            }
        }
    }
}
