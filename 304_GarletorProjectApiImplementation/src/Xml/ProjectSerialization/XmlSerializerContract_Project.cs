/*
 * Connects the Project type to the platform's XmlSerializer machinery.
 * XmlSerializationReaderProject.InitIDs stores atomized element and attribute names from the
 * reader's name table in id fields. ProjectSerializer, through its base XmlSerializer1, creates
 * fresh XmlSerializationReaderProject and XmlSerializationWriterProject instances and routes
 * Project through Read63_Project and Write63_Project. XmlSerializerContract exposes the same
 * mapping as lookup tables, each built lazily on first access and keyed by one shared string. It
 * answers CanSerialize and GetSerializer only for Project itself.
 */
#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization
{

    public partial class XmlSerializationReaderProject : global::System.Xml.Serialization.XmlSerializationReader
    {



        /// <summary>
        /// Fills every id field with the name table's single shared instance of each name. This
        /// lets reads compare a node name against a field by reference instead of by string
        /// contents. Reader must already be set when this runs, because every line goes through
        /// Reader.NameTable. Adding a string that the table already holds returns the existing
        /// instance, so the order of these lines does not matter.
        /// </summary>
        protected override void InitIDs()
        {
            // The suffix after idN_ usually matches the string stored, but not always; always
            // check the literal rather than the field name.
            id229_ProjectInfo = Reader.NameTable.Add(@"ProjectInfo");
            id180_LastReturnPackageCreatedAt = Reader.NameTable.Add(@"LastReturnPackageCreatedAt");
            id172_Type = Reader.NameTable.Add(@"Type");
            id177_PreviousBilingualFiles = Reader.NameTable.Add(@"PreviousBilingualFiles");
            id15_ReferenceTranslationMemory = Reader.NameTable.Add(@"ReferenceTranslationMemory");
            id91_Reports = Reader.NameTable.Add(@"Reports");
            id98_TranslationCountOptions = Reader.NameTable.Add(@"TranslationCountOptions");
            id210_Profiles = Reader.NameTable.Add(@"Profiles");
            id93_Parameters = Reader.NameTable.Add(@"Parameters");
            id182_LastReturnPackageImportedAt = Reader.NameTable.Add(@"LastReturnPackageImportedAt");
            id9_GeneralProjectInfo = Reader.NameTable.Add(@"GeneralProjectInfo");
            // Fields ending in _Item hold names that their suffix does not show; this one holds
            // ArrayOfPhysicalTranslationMemory, not "Item".
            id154_Item = Reader.NameTable.Add(@"ArrayOfPhysicalTranslationMemory");
            id144_ArrayOfFileStatus = Reader.NameTable.Add(@"ArrayOfFileStatus");
            id44_Comment = Reader.NameTable.Add(@"Comment");
            id127_Language = Reader.NameTable.Add(@"Language");
            id82_ComplexTaskTemplateGuid = Reader.NameTable.Add(@"ComplexTaskTemplateGuid");
            id39_ReturnPackageImport = Reader.NameTable.Add(@"ReturnPackageImport");
            id52_TargetFileStatusGuid = Reader.NameTable.Add(@"TargetFileStatusGuid");
            id73_FileStatusAfterCompletionGuid = Reader.NameTable.Add(@"FileStatusAfterCompletionGuid");
            id157_ArrayOfSettingsGroup = Reader.NameTable.Add(@"ArrayOfSettingsGroup");
            id120_TaskTemplate = Reader.NameTable.Add(@"TaskTemplate");
            id113_GenericItem = Reader.NameTable.Add(@"GenericItem");
            id160_ArrayOfFileTypeInformation = Reader.NameTable.Add(@"ArrayOfFileTypeInformation");
            id72_TaskTemplateGuid = Reader.NameTable.Add(@"TaskTemplateGuid");
            // Lower-case "int" is registered here as a separate name from ArrayOfInt and from the
            // Int32 values read elsewhere.
            id168_int = Reader.NameTable.Add(@"int");
            id70_SubTaskTemplates = Reader.NameTable.Add(@"SubTaskTemplates");
            id170_TargetLcid = Reader.NameTable.Add(@"TargetLcid");
            id205_FileStatusGuid = Reader.NameTable.Add(@"FileStatusGuid");
            id222_ProjectFileGuid = Reader.NameTable.Add(@"ProjectFileGuid");
            id203_VersionNumber = Reader.NameTable.Add(@"VersionNumber");
            id173_Role = Reader.NameTable.Add(@"Role");
            id71_SubTaskTemplate = Reader.NameTable.Add(@"SubTaskTemplate");
            id204_Statuses = Reader.NameTable.Add(@"Statuses");
            id41_PercentComplete = Reader.NameTable.Add(@"PercentComplete");
            id10_SourceLanguage = Reader.NameTable.Add(@"SourceLanguage");
            id46_Path = Reader.NameTable.Add(@"Path");
            id7_ProjectTemplateGuid = Reader.NameTable.Add(@"ProjectTemplateGuid");
            id12_TargetLanguage = Reader.NameTable.Add(@"TargetLanguage");
            id3_Guid = Reader.NameTable.Add(@"Guid");
            id83_CreatedAt = Reader.NameTable.Add(@"CreatedAt");
            id23_SettingsGroup = Reader.NameTable.Add(@"SettingsGroup");
            id21_Mappings = Reader.NameTable.Add(@"Mappings");
            id215_Container = Reader.NameTable.Add(@"Container");
            id208_Lcid = Reader.NameTable.Add(@"Lcid");
            id111_FileVersionStatus = Reader.NameTable.Add(@"FileVersionStatus");
            id221_ServerConnectionProfiles = Reader.NameTable.Add(@"ServerConnectionProfiles");
            id176_LanguageFiles = Reader.NameTable.Add(@"LanguageFiles");
            id198_Repetitions = Reader.NameTable.Add(@"Repetitions");
            id158_ArrayOfProjectFile = Reader.NameTable.Add(@"ArrayOfProjectFile");
            id49_LanguageFileGuid = Reader.NameTable.Add(@"LanguageFileGuid");
            id191_MatchesContextTm = Reader.NameTable.Add(@"MatchesContextTm");
            id206_Date = Reader.NameTable.Add(@"Date");
            id101_PackageOperation = Reader.NameTable.Add(@"PackageOperation");
            id55_FileName = Reader.NameTable.Add(@"FileName");
            id123_PhysicalTranslationMemory = Reader.NameTable.Add(@"PhysicalTranslationMemory");
            id29_FileTypes = Reader.NameTable.Add(@"FileTypes");
            id207_IndexName = Reader.NameTable.Add(@"IndexName");
            id61_InitialTaskTemplateGuid = Reader.NameTable.Add(@"InitialTaskTemplateGuid");
            id132_ArrayOfPreviousBilingualFile = Reader.NameTable.Add(@"ArrayOfPreviousBilingualFile");
            id117_ProjectListItem = Reader.NameTable.Add(@"ProjectListItem");
            id115_TermbaseServer = Reader.NameTable.Add(@"TermbaseServer");
            id74_WellknownName = Reader.NameTable.Add(@"WellknownName");
            id18_Termbases = Reader.NameTable.Add(@"Termbases");
            id35_ProjectPackageImport = Reader.NameTable.Add(@"ProjectPackageImport");
            id192_Matches100 = Reader.NameTable.Add(@"Matches100");
            id139_PhysicalTranslationMemoryType = Reader.NameTable.Add(@"PhysicalTranslationMemoryType");
            id88_AssignedTo = Reader.NameTable.Add(@"AssignedTo");
            id227_ProjectTemplateInfo = Reader.NameTable.Add(@"ProjectTemplateInfo");
            id235_DisableReport = Reader.NameTable.Add(@"DisableReport");
            id104_TranslationMemory = Reader.NameTable.Add(@"TranslationMemory");
            id58_FilterType = Reader.NameTable.Add(@"FilterType");
            id51_PackageCreationTaskGuid = Reader.NameTable.Add(@"PackageCreationTaskGuid");
            // id36_Item holds ReturnPackageCreationOperations, and id32_Item holds
            // ProjectPackageCreationOperations; the two are easy to confuse because both fields
            // end in _Item.
            id36_Item = Reader.NameTable.Add(@"ReturnPackageCreationOperations");
            id48_LanguageFileRef = Reader.NameTable.Add(@"LanguageFileRef");
            id38_ReturnPackageImportOperations = Reader.NameTable.Add(@"ReturnPackageImportOperations");
            id103_PackageImport = Reader.NameTable.Add(@"PackageImport");
            id78_IsOriginal = Reader.NameTable.Add(@"IsOriginal");
            id218_TextFields = Reader.NameTable.Add(@"TextFields");
            id11_TargetLanguages = Reader.NameTable.Add(@"TargetLanguages");
            id4_ExternalId = Reader.NameTable.Add(@"ExternalId");
            id122_TranslationMemoryServer = Reader.NameTable.Add(@"TranslationMemoryServer");
            id63_FileStatus = Reader.NameTable.Add(@"FileStatus");
            id84_PredecessorTaskGuid = Reader.NameTable.Add(@"PredecessorTaskGuid");
            id181_LastProjectPackageCreatedAt = Reader.NameTable.Add(@"LastProjectPackageCreatedAt");
            id26_Tasks = Reader.NameTable.Add(@"Tasks");
            id8_ReferenceProjectGuid = Reader.NameTable.Add(@"ReferenceProjectGuid");
            id238_Locations = Reader.NameTable.Add(@"Locations");
            // The empty string is atomized as well, so an empty namespace URI or name can be
            // matched by reference like any other name.
            id2_Item = Reader.NameTable.Add(@"");
            id45_PackageGuid = Reader.NameTable.Add(@"PackageGuid");
            id151_ArrayOfTaskParameter = Reader.NameTable.Add(@"ArrayOfTaskParameter");
            id150_ArrayOfTaskReport = Reader.NameTable.Add(@"ArrayOfTaskReport");
            // This name ends in 1 and is a different string from ArrayOfServerConnectionProfile in
            // id135; both must stay registered, and a rename of either affects only its own field.
            id142_Item = Reader.NameTable.Add(@"ArrayOfServerConnectionProfile1");
            id225_Email = Reader.NameTable.Add(@"Email");
            id134_ServerType = Reader.NameTable.Add(@"ServerType");
            id219_Values = Reader.NameTable.Add(@"Values");
            id20_MasterTermbaseIndexes = Reader.NameTable.Add(@"MasterTermbaseIndexes");
            id133_FileRole = Reader.NameTable.Add(@"FileRole");
            id232_IsImported = Reader.NameTable.Add(@"IsImported");
            id186_LastReturnPackageFileTimeStamp = Reader.NameTable.Add(@"LastReturnPackageFileTimeStamp");
            id233_LocalDataFolder = Reader.NameTable.Add(@"LocalDataFolder");
            id128_Customer = Reader.NameTable.Add(@"Customer");
            id106_GeneralProjectTemplateInfo = Reader.NameTable.Add(@"GeneralProjectTemplateInfo");
            id30_FileTypeInformation = Reader.NameTable.Add(@"FileTypeInformation");
            id1_Project = Reader.NameTable.Add(@"Project");
            id75_ImplementationTypeName = Reader.NameTable.Add(@"ImplementationTypeName");
            id119_ProjectTemplateListItem = Reader.NameTable.Add(@"ProjectTemplateListItem");
            id202_Size = Reader.NameTable.Add(@"Size");
            id31_PackageOperations = Reader.NameTable.Add(@"PackageOperations");
            id209_DefaultProfileGuid = Reader.NameTable.Add(@"DefaultProfileGuid");
            id99_Item = Reader.NameTable.Add(@"ProjectTranslationMemoryLocation");
            id174_ParentProjectFileGuid = Reader.NameTable.Add(@"ParentProjectFileGuid");
            id190_FileVersions = Reader.NameTable.Add(@"FileVersions");
            // ArrayOfString1 and ArrayOfString in id136 are likewise two separate names that
            // differ only by the trailing digit.
            id148_ArrayOfString1 = Reader.NameTable.Add(@"ArrayOfString1");
            id97_DeliverProjectOptions = Reader.NameTable.Add(@"DeliverProjectOptions");
            id56_PhysicalPath = Reader.NameTable.Add(@"PhysicalPath");
            id13_TemplateTranslationMemory = Reader.NameTable.Add(@"TemplateTranslationMemory");
            id188_CheckedOutTo = Reader.NameTable.Add(@"CheckedOutTo");
            id121_ServerConnectionProfile = Reader.NameTable.Add(@"ServerConnectionProfile");
            id166_ArrayOfReturnPackageImport = Reader.NameTable.Add(@"ArrayOfReturnPackageImport");
            id164_ArrayOfProjectPackageImport = Reader.NameTable.Add(@"ArrayOfProjectPackageImport");
            id145_ArrayOfAutomaticTaskTemplate = Reader.NameTable.Add(@"ArrayOfAutomaticTaskTemplate");
            id156_ArrayOfLanguageIndexPair = Reader.NameTable.Add(@"ArrayOfLanguageIndexPair");
            id62_FileStatuses = Reader.NameTable.Add(@"FileStatuses");
            id118_LanguageIndexPair = Reader.NameTable.Add(@"LanguageIndexPair");
            id110_PreviousBilingualFile = Reader.NameTable.Add(@"PreviousBilingualFile");
            id94_TaskParameter = Reader.NameTable.Add(@"TaskParameter");
            id14_MasterTranslationMemory = Reader.NameTable.Add(@"MasterTranslationMemory");
            id125_GenericItemWithSettings = Reader.NameTable.Add(@"GenericItemWithSettings");
            id135_ArrayOfServerConnectionProfile = Reader.NameTable.Add(@"ArrayOfServerConnectionProfile");
            id89_AssignedToUser = Reader.NameTable.Add(@"AssignedToUser");
            id76_IsBilingual = Reader.NameTable.Add(@"IsBilingual");
            id6_Owner = Reader.NameTable.Add(@"Owner");
            id24_ProjectFiles = Reader.NameTable.Add(@"ProjectFiles");
            id126_LanguageFile = Reader.NameTable.Add(@"LanguageFile");
            id34_ProjectPackageImportOperations = Reader.NameTable.Add(@"ProjectPackageImportOperations");
            id124_FileVersion = Reader.NameTable.Add(@"FileVersion");
            id90_TaskFile = Reader.NameTable.Add(@"TaskFile");
            id138_ArrayOfTextField = Reader.NameTable.Add(@"ArrayOfTextField");
            id66_ComplexTaskTemplates = Reader.NameTable.Add(@"ComplexTaskTemplates");
            id147_TaskFilePurpose = Reader.NameTable.Add(@"TaskFilePurpose");
            id149_ArrayOfTaskFile = Reader.NameTable.Add(@"ArrayOfTaskFile");
            id237_ExportSegments = Reader.NameTable.Add(@"ExportSegments");
            id189_IsReleasingOwnership = Reader.NameTable.Add(@"IsReleasingOwnership");
            id153_ArrayOfLanguage = Reader.NameTable.Add(@"ArrayOfLanguage");
            id19_Termbase = Reader.NameTable.Add(@"Termbase");
            id141_ProjectStatus = Reader.NameTable.Add(@"ProjectStatus");
            id178_SettingsGroupGuid = Reader.NameTable.Add(@"SettingsGroupGuid");
            id102_PackageCreation = Reader.NameTable.Add(@"PackageCreation");
            // id96_Item holds ProjectTranslationMemoryOptions, and id99_Item holds
            // ProjectTranslationMemoryLocation; the field numbers, not the suffix, tell them
            // apart.
            id96_Item = Reader.NameTable.Add(@"ProjectTranslationMemoryOptions");
            id16_ProjectTranslationMemory = Reader.NameTable.Add(@"ProjectTranslationMemory");
            id152_TaskStatus = Reader.NameTable.Add(@"TaskStatus");
            id200_Untranslated = Reader.NameTable.Add(@"Untranslated");
            id108_TextField = Reader.NameTable.Add(@"TextField");
            id146_ArrayOfComplexTaskTemplate = Reader.NameTable.Add(@"ArrayOfComplexTaskTemplate");
            id87_StartedAt = Reader.NameTable.Add(@"StartedAt");
            id163_ArrayOfProjectPackageCreation = Reader.NameTable.Add(@"ArrayOfProjectPackageCreation");
            id212_Port = Reader.NameTable.Add(@"Port");
            id129_ArrayOfFileVersionStatus = Reader.NameTable.Add(@"ArrayOfFileVersionStatus");
            id109_Attribute = Reader.NameTable.Add(@"Attribute");
            id216_Loaded = Reader.NameTable.Add(@"Loaded");
            id114_TaskReport = Reader.NameTable.Add(@"TaskReport");
            id68_Description = Reader.NameTable.Add(@"Description");
            id236_TargetLocation = Reader.NameTable.Add(@"TargetLocation");
            id162_ArrayOfLanguageFileRef = Reader.NameTable.Add(@"ArrayOfLanguageFileRef");
            id64_AutomaticTaskTemplates = Reader.NameTable.Add(@"AutomaticTaskTemplates");
            id100_PackageReportOptions = Reader.NameTable.Add(@"PackageReportOptions");
            id226_ProjectTemplateFilePath = Reader.NameTable.Add(@"ProjectTemplateFilePath");
            id17_MasterTermbase = Reader.NameTable.Add(@"MasterTermbase");
            id143_Profile = Reader.NameTable.Add(@"Profile");
            id95_Value = Reader.NameTable.Add(@"Value");
            id175_FileTypeInformationGuid = Reader.NameTable.Add(@"FileTypeInformationGuid");
            id214_DatabaseServerName = Reader.NameTable.Add(@"DatabaseServerName");
            id60_Content = Reader.NameTable.Add(@"Content");
            id59_FileTypeName = Reader.NameTable.Add(@"FileTypeName");
            id223_Purpose = Reader.NameTable.Add(@"Purpose");
            id81_Result = Reader.NameTable.Add(@"Result");
            id77_IsConstant = Reader.NameTable.Add(@"IsConstant");
            id199_Total = Reader.NameTable.Add(@"Total");
            id32_Item = Reader.NameTable.Add(@"ProjectPackageCreationOperations");
            id54_FileExtensions = Reader.NameTable.Add(@"FileExtensions");
            id197_NoMatches = Reader.NameTable.Add(@"NoMatches");
            id92_Report = Reader.NameTable.Add(@"Report");
            id211_Server = Reader.NameTable.Add(@"Server");
            id217_Attributes = Reader.NameTable.Add(@"Attributes");
            id107_Setting = Reader.NameTable.Add(@"Setting");
            id213_UseSecureConnection = Reader.NameTable.Add(@"UseSecureConnection");
            id42_ErrorMessage = Reader.NameTable.Add(@"ErrorMessage");
            id165_ArrayOfReturnPackageCreation = Reader.NameTable.Add(@"ArrayOfReturnPackageCreation");
            id25_ProjectFile = Reader.NameTable.Add(@"ProjectFile");
            id85_CreatedBy = Reader.NameTable.Add(@"CreatedBy");
            id116_ServerListItem = Reader.NameTable.Add(@"ServerListItem");
            id136_ArrayOfString = Reader.NameTable.Add(@"ArrayOfString");
            id65_AutomaticTaskTemplate = Reader.NameTable.Add(@"AutomaticTaskTemplate");
            id130_ArrayOfFileVersion = Reader.NameTable.Add(@"ArrayOfFileVersion");
            id80_IsAutomatic = Reader.NameTable.Add(@"IsAutomatic");
            id40_Status = Reader.NameTable.Add(@"Status");
            id131_ArrayOfLanguageFile = Reader.NameTable.Add(@"ArrayOfLanguageFile");
            id184_CurrentProjectPackageDueDate = Reader.NameTable.Add(@"CurrentProjectPackageDueDate");
            id67_ComplexTaskTemplate = Reader.NameTable.Add(@"ComplexTaskTemplate");
            id228_ProjectFilePath = Reader.NameTable.Add(@"ProjectFilePath");
            id43_PackageName = Reader.NameTable.Add(@"PackageName");
            id33_ProjectPackageCreation = Reader.NameTable.Add(@"ProjectPackageCreation");
            id5_Version = Reader.NameTable.Add(@"Version");
            id185_CurrentProjectPackageGuid = Reader.NameTable.Add(@"CurrentProjectPackageGuid");
            id22_SettingsGroups = Reader.NameTable.Add(@"SettingsGroups");
            id47_Files = Reader.NameTable.Add(@"Files");
            id230_ArchivedAt = Reader.NameTable.Add(@"ArchivedAt");
            id57_FilterName = Reader.NameTable.Add(@"FilterName");
            id167_ArrayOfInt = Reader.NameTable.Add(@"ArrayOfInt");
            id27_Task = Reader.NameTable.Add(@"Task");
            id112_WordCountInformation = Reader.NameTable.Add(@"WordCountInformation");
            id169_Item = Reader.NameTable.Add(@"ArrayOfProjectTranslationMemoryLocation");
            id171_TranslationMemoryFolder = Reader.NameTable.Add(@"TranslationMemoryFolder");
            id50_CreatePackageTranslationMemory = Reader.NameTable.Add(@"CreatePackageTranslationMemory");
            // id220_Item holds DefaultServerConnectionProfileGuid, a name separate from
            // DefaultProfileGuid in id209.
            id220_Item = Reader.NameTable.Add(@"DefaultServerConnectionProfileGuid");
            id234_PhysicalTranslationMemories = Reader.NameTable.Add(@"PhysicalTranslationMemories");
            id187_LastWordCountFileTimeStamp = Reader.NameTable.Add(@"LastWordCountFileTimeStamp");
            id196_MatchesFuzzy4 = Reader.NameTable.Add(@"MatchesFuzzy4");
            id194_MatchesFuzzy2 = Reader.NameTable.Add(@"MatchesFuzzy2");
            id195_MatchesFuzzy3 = Reader.NameTable.Add(@"MatchesFuzzy3");
            id53_DueDate = Reader.NameTable.Add(@"DueDate");
            id193_MatchesFuzzy1 = Reader.NameTable.Add(@"MatchesFuzzy1");
            id37_ReturnPackageCreation = Reader.NameTable.Add(@"ReturnPackageCreation");
            id86_CompletedAt = Reader.NameTable.Add(@"CompletedAt");
            id224_Completed = Reader.NameTable.Add(@"Completed");
            id28_Workflow = Reader.NameTable.Add(@"Workflow");
            id179_LastProjectPackageImportedAt = Reader.NameTable.Add(@"LastProjectPackageImportedAt");
            id105_ServerInfo = Reader.NameTable.Add(@"ServerInfo");
            id231_OrganizationID = Reader.NameTable.Add(@"OrganizationID");
            id79_IsReviewed = Reader.NameTable.Add(@"IsReviewed");
            // id183_Item holds CurrentProjectPackageTargetFileStatusGuid, which is separate from
            // TargetFileStatusGuid in id52.
            id183_Item = Reader.NameTable.Add(@"CurrentProjectPackageTargetFileStatusGuid");
            id201_FileTimeStamp = Reader.NameTable.Add(@"FileTimeStamp");
            id155_ArrayOfTermbase = Reader.NameTable.Add(@"ArrayOfTermbase");
            id161_PackageStatus = Reader.NameTable.Add(@"PackageStatus");
            id159_ArrayOfTask = Reader.NameTable.Add(@"ArrayOfTask");
            id137_ArrayOfAttribute = Reader.NameTable.Add(@"ArrayOfAttribute");
            id140_ArrayOfSubTaskTemplate = Reader.NameTable.Add(@"ArrayOfSubTaskTemplate");
            // Name is the last entry; a new name needs both a field and a line here, or its field
            // stays null and no node will ever match it by reference.
            id69_Name = Reader.NameTable.Add(@"Name");
        }
    }

    /// <summary>
    /// Overriding CreateReader and CreateWriter makes XmlSerializer use these Project-specific
    /// classes. Each call returns a new instance, so separate serialize and deserialize operations
    /// share no reader or writer state.
    /// </summary>
    public abstract class XmlSerializer1 : global::System.Xml.Serialization.XmlSerializer
    {



        protected override global::System.Xml.Serialization.XmlSerializationReader CreateReader()
        {
            return new XmlSerializationReaderProject();
        }

        protected override global::System.Xml.Serialization.XmlSerializationWriter CreateWriter()
        {
            return new XmlSerializationWriterProject();
        }
    }

    /// <summary>
    /// Sealed Project serializer; it relies on the reader and writer coming from the XmlSerializer1
    /// factories.
    /// </summary>
    public sealed class ProjectSerializer : XmlSerializer1
    {



        /// <summary>
        /// Returns true only for a start element named Project with an empty namespace.
        /// IsStartElement first calls MoveToContent, so a leading declaration, whitespace or
        /// comments are skipped and the reader may be advanced.
        /// </summary>
        public override bool CanDeserialize(global::System.Xml.XmlReader xmlReader)
        {
            return xmlReader.IsStartElement(@"Project", @"");
        }

        /// <summary>
        /// The cast assumes the writer came from CreateWriter; a writer of any other type throws
        /// InvalidCastException before anything is written.
        /// </summary>
        protected override void Serialize(object objectToSerialize, global::System.Xml.Serialization.XmlSerializationWriter writer)
        {
            ((XmlSerializationWriterProject)writer).Write63_Project(objectToSerialize);
        }

        /// <summary>
        /// Same cast rule for the reader; the returned object is whatever Read63_Project produces,
        /// returned as object.
        /// </summary>
        protected override object Deserialize(global::System.Xml.Serialization.XmlSerializationReader reader)
        {
            return ((XmlSerializationReaderProject)reader).Read63_Project();
        }
    }

    /// <summary>
    /// Lets XmlSerializer look up Project readers, writers and serializers through tables and
    /// factory members instead of building them itself. Project is the only type it handles.
    /// </summary>
    public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
    {
        /// <summary>
        /// Built on first read of ReadMethods and kept for the life of this contract instance.
        /// </summary>
        private global::System.Collections.Hashtable readMethods = null;

        /// <summary>
        /// Each get returns a new reader, so callers never share one reader between operations.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationReader Reader { get { return new XmlSerializationReaderProject(); } }
        private global::System.Collections.Hashtable writeMethods = null;

        /// <summary>
        /// Each get also returns a new writer instance, with no caching.
        /// </summary>
        public override global::System.Xml.Serialization.XmlSerializationWriter Writer { get { return new XmlSerializationWriterProject(); } }
        private global::System.Collections.Hashtable typedSerializers = null;

        public override global::System.Collections.Hashtable ReadMethods
        {
            get {
                // The table is filled in a local first and published only if the field is still
                // null. Another thread therefore never sees a half-filled table; if two threads
                // race, both build equal tables and either may win.
                if (readMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // The same key string appears in all three tables; it must stay identical in
                    // each or the lookups will disagree.
                    _tmp[@"Garletor.ProjectApi.Implementation.Xml.Project:::False:"] = @"Read63_Project";
                    if (readMethods == null) readMethods = _tmp;
                }
                return readMethods;
            }
        }

        public override global::System.Collections.Hashtable WriteMethods
        {
            get {
                if (writeMethods == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Maps the shared key to the name of the public writer entry point for
                    // Project.
                    _tmp[@"Garletor.ProjectApi.Implementation.Xml.Project:::False:"] = @"Write63_Project";
                    if (writeMethods == null) writeMethods = _tmp;
                }
                return writeMethods;
            }
        }

        public override global::System.Collections.Hashtable TypedSerializers
        {
            get {
                if (typedSerializers == null) {
                    global::System.Collections.Hashtable _tmp = new global::System.Collections.Hashtable();
                    // Add would throw on a duplicate key, but the table is new here and holds only
                    // this entry. The ProjectSerializer stored here is reused for every lookup,
                    // unlike the one from GetSerializer.
                    _tmp.Add(@"Garletor.ProjectApi.Implementation.Xml.Project:::False:", new ProjectSerializer());
                    if (typedSerializers == null) typedSerializers = _tmp;
                }
                return typedSerializers;
            }
        }

        public override global::System.Boolean CanSerialize(global::System.Type type)
        {
            // Uses exact type equality, so a class derived from Project gets false.
            if (type == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project)) return true;
            return false;
        }

        public override global::System.Xml.Serialization.XmlSerializer GetSerializer(global::System.Type type)
        {
            // Returns a new ProjectSerializer on every call, and null for any other type,
            // including types derived from Project.
            if (type == typeof(global::Garletor.ProjectApi.Implementation.Xml.Project)) return new ProjectSerializer();
            return null;
        }
    }
}
#pragma warning restore 1591
