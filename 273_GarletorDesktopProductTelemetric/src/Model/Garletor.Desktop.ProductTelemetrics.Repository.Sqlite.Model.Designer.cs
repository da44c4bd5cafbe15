namespace Garletor.Desktop.ProductTelemetrics.Repository.Sqlite.Model
{
    using System;
    
    /// <summary>
    /// There are no comments for Garletor.Desktop.ProductTelemetrics.Repository.Sqlite.Model.ProductTelemetricsEntities in the schema.
    /// </summary>
    public partial class ProductTelemetricsEntities : global::System.Data.Objects.ObjectContext
    {
        /// <summary>
        /// Initializes a new ProductTelemetricsEntities object using the connection string found in the 'ProductTelemetricsEntities' section of the application configuration file.
        /// </summary>
        public ProductTelemetricsEntities() : 
                base("name=ProductTelemetricsEntities", "ProductTelemetricsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Initialize a new ProductTelemetricsEntities object.
        /// </summary>
        public ProductTelemetricsEntities(string connectionString) : 
                base(connectionString, "ProductTelemetricsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }

        /// <summary>
        /// Initialize a new ProductTelemetricsEntities object.
        /// </summary>
        public ProductTelemetricsEntities(global::System.Data.EntityClient.EntityConnection connection) : 
                base(connection, "ProductTelemetricsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
    
        #region Partial Methods

        partial void OnContextCreated();

        #endregion
    
        #region ObjectSet Properties

        /// <summary>
        /// There are no comments for ApplicationDatas in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<ApplicationData> ApplicationDatas
        {
            get
            {
                if ((_ApplicationDatas == null))
                {
                    _ApplicationDatas = base.CreateObjectSet<ApplicationData>("ApplicationDatas");
                }
                return _ApplicationDatas;
            }
        }
        private global::System.Data.Objects.ObjectSet<ApplicationData> _ApplicationDatas;

        /// <summary>
        /// There are no comments for TmDatas in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<TmData> TmDatas
        {
            get
            {
                if ((_TmDatas == null))
                {
                    _TmDatas = base.CreateObjectSet<TmData>("TmDatas");
                }
                return _TmDatas;
            }
        }
        private global::System.Data.Objects.ObjectSet<TmData> _TmDatas;

        /// <summary>
        /// There are no comments for UsageCategories in the schema.
        /// </summary>
        public global::System.Data.Objects.ObjectSet<UsageCategory> UsageCategories
        {
            get
            {
                if ((_UsageCategories == null))
                {
                    _UsageCategories = base.CreateObjectSet<UsageCategory>("UsageCategories");
                }
                return _UsageCategories;
            }
        }
        private global::System.Data.Objects.ObjectSet<UsageCategory> _UsageCategories;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the ApplicationDatas EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToApplicationDatas(ApplicationData applicationData)
        {
            base.AddObject("ApplicationDatas", applicationData);
        }
        
        /// <summary>
        /// Deprecated Method for adding a new object to the TmDatas EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTmDatas(TmData tmData)
        {
            base.AddObject("TmDatas", tmData);
        }
        
        /// <summary>
        /// Deprecated Method for adding a new object to the UsageCategories EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToUsageCategories(UsageCategory usageCategory)
        {
            base.AddObject("UsageCategories", usageCategory);
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityType(NamespaceName="ProductTelemetricsModel", Name="ApplicationData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class ApplicationData : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new ApplicationData object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the name property.</param>
        /// <param name="version">Initial value of the version property.</param>
        public static ApplicationData CreateApplicationData(long id, global::System.String name, global::System.String version)
        {
            ApplicationData applicationData = new ApplicationData();
            applicationData.id = id;
            applicationData.name = name;
            applicationData.version = version;
            return applicationData;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private long _id;
        partial void OnidChanging(long value);
        partial void OnidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String name
        {
            get
            {
                return _name;
            }
            set
            {
                OnnameChanging(value);
                ReportPropertyChanging("name");
                _name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "name");
                ReportPropertyChanged("name");
                OnnameChanged();
            }
        }
        private global::System.String _name;
        partial void OnnameChanging(global::System.String value);
        partial void OnnameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String version
        {
            get
            {
                return _version;
            }
            set
            {
                OnversionChanging(value);
                ReportPropertyChanging("version");
                _version = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "version");
                ReportPropertyChanged("version");
                OnversionChanged();
            }
        }
        private global::System.String _version;
        partial void OnversionChanging(global::System.String value);
        partial void OnversionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ProductTelemetricsModel", "FK_TmData_1_0", "TmData")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<TmData> TmDatas
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TmData>("ProductTelemetricsModel.FK_TmData_1_0", "TmData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TmData>("ProductTelemetricsModel.FK_TmData_1_0", "TmData", value);
                }
            }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityType(NamespaceName="ProductTelemetricsModel", Name="TmData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class TmData : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new TmData object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="application_id">Initial value of the application_id property.</param>
        /// <param name="timestamp">Initial value of the timestamp property.</param>
        /// <param name="tm_provider_id">Initial value of the tm_provider_id property.</param>
        /// <param name="source_language">Initial value of the source_language property.</param>
        /// <param name="target_language">Initial value of the target_language property.</param>
        /// <param name="usage_category_id">Initial value of the usage_category_id property.</param>
        /// <param name="segment_count">Initial value of the segment_count property.</param>
        /// <param name="word_count">Initial value of the word_count property.</param>
        /// <param name="user_id">Initial value of the user_id property.</param>
        /// <param name="user_ui_language">Initial value of the user_ui_language property.</param>
        public static TmData CreateTmData(long id, long application_id, global::System.DateTime timestamp, global::System.String tm_provider_id, global::System.String source_language, global::System.String target_language, long usage_category_id, decimal segment_count, decimal word_count, global::System.String user_id, global::System.String user_ui_language)
        {
            TmData tmData = new TmData();
            tmData.id = id;
            tmData.application_id = application_id;
            tmData.timestamp = timestamp;
            tmData.tm_provider_id = tm_provider_id;
            tmData.source_language = source_language;
            tmData.target_language = target_language;
            tmData.usage_category_id = usage_category_id;
            tmData.segment_count = segment_count;
            tmData.word_count = word_count;
            tmData.user_id = user_id;
            tmData.user_ui_language = user_ui_language;
            return tmData;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private long _id;
        partial void OnidChanging(long value);
        partial void OnidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long application_id
        {
            get
            {
                return _application_id;
            }
            set
            {
                Onapplication_idChanging(value);
                ReportPropertyChanging("application_id");
                _application_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "application_id");
                ReportPropertyChanged("application_id");
                Onapplication_idChanged();
            }
        }
        private long _application_id;
        partial void Onapplication_idChanging(long value);
        partial void Onapplication_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                OntimestampChanging(value);
                ReportPropertyChanging("timestamp");
                _timestamp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "timestamp");
                ReportPropertyChanged("timestamp");
                OntimestampChanged();
            }
        }
        private global::System.DateTime _timestamp;
        partial void OntimestampChanging(global::System.DateTime value);
        partial void OntimestampChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String tm_provider_id
        {
            get
            {
                return _tm_provider_id;
            }
            set
            {
                Ontm_provider_idChanging(value);
                ReportPropertyChanging("tm_provider_id");
                _tm_provider_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "tm_provider_id");
                ReportPropertyChanged("tm_provider_id");
                Ontm_provider_idChanged();
            }
        }
        private global::System.String _tm_provider_id;
        partial void Ontm_provider_idChanging(global::System.String value);
        partial void Ontm_provider_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String source_language
        {
            get
            {
                return _source_language;
            }
            set
            {
                Onsource_languageChanging(value);
                ReportPropertyChanging("source_language");
                _source_language = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "source_language");
                ReportPropertyChanged("source_language");
                Onsource_languageChanged();
            }
        }
        private global::System.String _source_language;
        partial void Onsource_languageChanging(global::System.String value);
        partial void Onsource_languageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String target_language
        {
            get
            {
                return _target_language;
            }
            set
            {
                Ontarget_languageChanging(value);
                ReportPropertyChanging("target_language");
                _target_language = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "target_language");
                ReportPropertyChanged("target_language");
                Ontarget_languageChanged();
            }
        }
        private global::System.String _target_language;
        partial void Ontarget_languageChanging(global::System.String value);
        partial void Ontarget_languageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long usage_category_id
        {
            get
            {
                return _usage_category_id;
            }
            set
            {
                Onusage_category_idChanging(value);
                ReportPropertyChanging("usage_category_id");
                _usage_category_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "usage_category_id");
                ReportPropertyChanged("usage_category_id");
                Onusage_category_idChanged();
            }
        }
        private long _usage_category_id;
        partial void Onusage_category_idChanging(long value);
        partial void Onusage_category_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal segment_count
        {
            get
            {
                return _segment_count;
            }
            set
            {
                Onsegment_countChanging(value);
                ReportPropertyChanging("segment_count");
                _segment_count = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "segment_count");
                ReportPropertyChanged("segment_count");
                Onsegment_countChanged();
            }
        }
        private decimal _segment_count;
        partial void Onsegment_countChanging(decimal value);
        partial void Onsegment_countChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal word_count
        {
            get
            {
                return _word_count;
            }
            set
            {
                Onword_countChanging(value);
                ReportPropertyChanging("word_count");
                _word_count = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "word_count");
                ReportPropertyChanged("word_count");
                Onword_countChanged();
            }
        }
        private decimal _word_count;
        partial void Onword_countChanging(decimal value);
        partial void Onword_countChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String user_id
        {
            get
            {
                return _user_id;
            }
            set
            {
                Onuser_idChanging(value);
                ReportPropertyChanging("user_id");
                _user_id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "user_id");
                ReportPropertyChanged("user_id");
                Onuser_idChanged();
            }
        }
        private global::System.String _user_id;
        partial void Onuser_idChanging(global::System.String value);
        partial void Onuser_idChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String user_ui_language
        {
            get
            {
                return _user_ui_language;
            }
            set
            {
                Onuser_ui_languageChanging(value);
                ReportPropertyChanging("user_ui_language");
                _user_ui_language = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "user_ui_language");
                ReportPropertyChanged("user_ui_language");
                Onuser_ui_languageChanged();
            }
        }
        private global::System.String _user_ui_language;
        partial void Onuser_ui_languageChanging(global::System.String value);
        partial void Onuser_ui_languageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ProductTelemetricsModel", "FK_TmData_1_0", "ApplicationData")]
        public ApplicationData ApplicationData
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationData>("ProductTelemetricsModel.FK_TmData_1_0", "ApplicationData").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationData>("ProductTelemetricsModel.FK_TmData_1_0", "ApplicationData").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<ApplicationData> ApplicationDataReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<ApplicationData>("ProductTelemetricsModel.FK_TmData_1_0", "ApplicationData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<ApplicationData>("ProductTelemetricsModel.FK_TmData_1_0", "ApplicationData", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ProductTelemetricsModel", "FK_TmData_0_0", "UsageCategory")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public UsageCategory UsageCategory
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UsageCategory>("ProductTelemetricsModel.FK_TmData_0_0", "UsageCategory").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UsageCategory>("ProductTelemetricsModel.FK_TmData_0_0", "UsageCategory").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<UsageCategory> UsageCategoryReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<UsageCategory>("ProductTelemetricsModel.FK_TmData_0_0", "UsageCategory");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<UsageCategory>("ProductTelemetricsModel.FK_TmData_0_0", "UsageCategory", value);
                }
            }
        }
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityType(NamespaceName="ProductTelemetricsModel", Name="UsageCategory")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class UsageCategory : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new UsageCategory object.
        /// </summary>
        /// <param name="id">Initial value of the id property.</param>
        /// <param name="name">Initial value of the name property.</param>
        public static UsageCategory CreateUsageCategory(long id, global::System.String name)
        {
            UsageCategory usageCategory = new UsageCategory();
            usageCategory.id = id;
            usageCategory.name = name;
            return usageCategory;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    OnidChanging(value);
                    ReportPropertyChanging("id");
                    _id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "id");
                    ReportPropertyChanged("id");
                    OnidChanged();
                }
            }
        }
        private long _id;
        partial void OnidChanging(long value);
        partial void OnidChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String name
        {
            get
            {
                return _name;
            }
            set
            {
                OnnameChanging(value);
                ReportPropertyChanging("name");
                _name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "name");
                ReportPropertyChanged("name");
                OnnameChanged();
            }
        }
        private global::System.String _name;
        partial void OnnameChanging(global::System.String value);
        partial void OnnameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ProductTelemetricsModel", "FK_TmData_0_0", "TmData")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<TmData> TmDatas
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<TmData>("ProductTelemetricsModel.FK_TmData_0_0", "TmData");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<TmData>("ProductTelemetricsModel.FK_TmData_0_0", "TmData", value);
                }
            }
        }
    }
}
