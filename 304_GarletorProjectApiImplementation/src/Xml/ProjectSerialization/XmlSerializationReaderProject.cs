/*
 * Turns an XML document into a Project object built on the XmlSerializationReader base class.
 * Read63_Project is the entry point: it checks that the first content node is the Project element
 * and then hands it to Read62_Project. Read62_Project reads the root attributes, then walks the
 * child elements with a state counter that only ever moves forward, so children are accepted in
 * one fixed order. Nested values are delegated to the partial class's other ReadN_ methods
 * (Language, TranslationMemory, Termbase, Task and others). The string fields hold the element,
 * attribute and type names that every match is checked against.
 */
namespace Garletor.ProjectApi.Implementation.Xml.ProjectSerialization {
    using System.Xml.Serialization;
    using System.Xml;
    using System;
    using System.Xml.Schema;
    using Garletor.ProjectApi;
    
    
    public partial class XmlSerializationReaderProject : System.Xml.Serialization.XmlSerializationReader {
        
        /// <summary>
        /// Each field holds one element, attribute or type name. The reads below compare these
        /// fields to Reader.LocalName, Reader.NamespaceURI and the xsi:type name through (object)
        /// casts. That is reference equality, so a match needs the very same string instance the
        /// reader returns, not merely equal text.
        /// </summary>
        private string id229_ProjectInfo;
        
        private string id180_LastReturnPackageCreatedAt;
        
        private string id172_Type;
        
        private string id177_PreviousBilingualFiles;
        
        private string id15_ReferenceTranslationMemory;
        
        private string id91_Reports;
        
        private string id98_TranslationCountOptions;
        
        private string id210_Profiles;
        
        private string id93_Parameters;
        
        private string id182_LastReturnPackageImportedAt;
        
        private string id9_GeneralProjectInfo;
        
        private string id154_Item;
        
        private string id144_ArrayOfFileStatus;
        
        private string id44_Comment;
        
        private string id127_Language;
        
        private string id82_ComplexTaskTemplateGuid;
        
        private string id39_ReturnPackageImport;
        
        private string id52_TargetFileStatusGuid;
        
        private string id73_FileStatusAfterCompletionGuid;
        
        private string id157_ArrayOfSettingsGroup;
        
        private string id120_TaskTemplate;
        
        private string id113_GenericItem;
        
        private string id160_ArrayOfFileTypeInformation;
        
        private string id72_TaskTemplateGuid;
        
        private string id168_int;
        
        private string id70_SubTaskTemplates;
        
        private string id170_TargetLcid;
        
        private string id205_FileStatusGuid;
        
        private string id222_ProjectFileGuid;
        
        private string id203_VersionNumber;
        
        private string id173_Role;
        
        private string id71_SubTaskTemplate;
        
        private string id204_Statuses;
        
        private string id41_PercentComplete;
        
        private string id10_SourceLanguage;
        
        private string id46_Path;
        
        private string id7_ProjectTemplateGuid;
        
        private string id12_TargetLanguage;
        
        private string id3_Guid;
        
        private string id83_CreatedAt;
        
        private string id23_SettingsGroup;
        
        private string id21_Mappings;
        
        private string id215_Container;
        
        private string id208_Lcid;
        
        private string id111_FileVersionStatus;
        
        private string id221_ServerConnectionProfiles;
        
        private string id176_LanguageFiles;
        
        private string id198_Repetitions;
        
        private string id158_ArrayOfProjectFile;
        
        private string id49_LanguageFileGuid;
        
        private string id191_MatchesContextTm;
        
        private string id206_Date;
        
        private string id101_PackageOperation;
        
        private string id55_FileName;
        
        private string id123_PhysicalTranslationMemory;
        
        private string id29_FileTypes;
        
        private string id207_IndexName;
        
        private string id61_InitialTaskTemplateGuid;
        
        private string id132_ArrayOfPreviousBilingualFile;
        
        private string id117_ProjectListItem;
        
        private string id115_TermbaseServer;
        
        private string id74_WellknownName;
        
        private string id18_Termbases;
        
        private string id35_ProjectPackageImport;
        
        private string id192_Matches100;
        
        private string id139_PhysicalTranslationMemoryType;
        
        private string id88_AssignedTo;
        
        private string id227_ProjectTemplateInfo;
        
        private string id235_DisableReport;
        
        private string id104_TranslationMemory;
        
        private string id58_FilterType;
        
        private string id51_PackageCreationTaskGuid;
        
        private string id36_Item;
        
        private string id48_LanguageFileRef;
        
        private string id38_ReturnPackageImportOperations;
        
        private string id103_PackageImport;
        
        private string id78_IsOriginal;
        
        private string id218_TextFields;
        
        private string id11_TargetLanguages;
        
        private string id4_ExternalId;
        
        private string id122_TranslationMemoryServer;
        
        private string id63_FileStatus;
        
        private string id84_PredecessorTaskGuid;
        
        private string id181_LastProjectPackageCreatedAt;
        
        private string id26_Tasks;
        
        private string id8_ReferenceProjectGuid;
        
        private string id238_Locations;
        
        /// <summary>
        /// Every element, attribute and type name in this file is matched together with this
        /// namespace value. A node with the right local name but a different namespace string is
        /// treated as unknown.
        /// </summary>
        private string id2_Item;
        
        private string id45_PackageGuid;
        
        private string id151_ArrayOfTaskParameter;
        
        private string id150_ArrayOfTaskReport;
        
        private string id142_Item;
        
        private string id225_Email;
        
        private string id134_ServerType;
        
        private string id219_Values;
        
        private string id20_MasterTermbaseIndexes;
        
        private string id133_FileRole;
        
        private string id232_IsImported;
        
        private string id186_LastReturnPackageFileTimeStamp;
        
        private string id233_LocalDataFolder;
        
        private string id128_Customer;
        
        private string id106_GeneralProjectTemplateInfo;
        
        private string id30_FileTypeInformation;
        
        /// <summary>
        /// Used in two places: as the root element name that Read63_Project requires, and as the
        /// only xsi:type name that Read62_Project accepts.
        /// </summary>
        private string id1_Project;
        
        private string id75_ImplementationTypeName;
        
        private string id119_ProjectTemplateListItem;
        
        private string id202_Size;
        
        private string id31_PackageOperations;
        
        private string id209_DefaultProfileGuid;
        
        private string id99_Item;
        
        private string id174_ParentProjectFileGuid;
        
        private string id190_FileVersions;
        
        private string id148_ArrayOfString1;
        
        private string id97_DeliverProjectOptions;
        
        private string id56_PhysicalPath;
        
        private string id13_TemplateTranslationMemory;
        
        private string id188_CheckedOutTo;
        
        private string id121_ServerConnectionProfile;
        
        private string id166_ArrayOfReturnPackageImport;
        
        private string id164_ArrayOfProjectPackageImport;
        
        private string id145_ArrayOfAutomaticTaskTemplate;
        
        private string id156_ArrayOfLanguageIndexPair;
        
        private string id62_FileStatuses;
        
        private string id118_LanguageIndexPair;
        
        private string id110_PreviousBilingualFile;
        
        private string id94_TaskParameter;
        
        private string id14_MasterTranslationMemory;
        
        private string id125_GenericItemWithSettings;
        
        private string id135_ArrayOfServerConnectionProfile;
        
        private string id89_AssignedToUser;
        
        private string id76_IsBilingual;
        
        private string id6_Owner;
        
        private string id24_ProjectFiles;
        
        private string id126_LanguageFile;
        
        private string id34_ProjectPackageImportOperations;
        
        private string id124_FileVersion;
        
        private string id90_TaskFile;
        
        private string id138_ArrayOfTextField;
        
        private string id66_ComplexTaskTemplates;
        
        private string id147_TaskFilePurpose;
        
        private string id149_ArrayOfTaskFile;
        
        private string id237_ExportSegments;
        
        private string id189_IsReleasingOwnership;
        
        private string id153_ArrayOfLanguage;
        
        private string id19_Termbase;
        
        private string id141_ProjectStatus;
        
        private string id178_SettingsGroupGuid;
        
        private string id102_PackageCreation;
        
        private string id96_Item;
        
        private string id16_ProjectTranslationMemory;
        
        private string id152_TaskStatus;
        
        private string id200_Untranslated;
        
        private string id108_TextField;
        
        private string id146_ArrayOfComplexTaskTemplate;
        
        private string id87_StartedAt;
        
        private string id163_ArrayOfProjectPackageCreation;
        
        private string id212_Port;
        
        private string id129_ArrayOfFileVersionStatus;
        
        private string id109_Attribute;
        
        private string id216_Loaded;
        
        private string id114_TaskReport;
        
        private string id68_Description;
        
        private string id236_TargetLocation;
        
        private string id162_ArrayOfLanguageFileRef;
        
        private string id64_AutomaticTaskTemplates;
        
        private string id100_PackageReportOptions;
        
        private string id226_ProjectTemplateFilePath;
        
        private string id17_MasterTermbase;
        
        private string id143_Profile;
        
        private string id95_Value;
        
        private string id175_FileTypeInformationGuid;
        
        private string id214_DatabaseServerName;
        
        private string id60_Content;
        
        private string id59_FileTypeName;
        
        private string id223_Purpose;
        
        private string id81_Result;
        
        private string id77_IsConstant;
        
        private string id199_Total;
        
        private string id32_Item;
        
        private string id54_FileExtensions;
        
        private string id197_NoMatches;
        
        private string id92_Report;
        
        private string id211_Server;
        
        private string id217_Attributes;
        
        private string id107_Setting;
        
        private string id213_UseSecureConnection;
        
        private string id42_ErrorMessage;
        
        private string id165_ArrayOfReturnPackageCreation;
        
        private string id25_ProjectFile;
        
        private string id85_CreatedBy;
        
        private string id116_ServerListItem;
        
        private string id136_ArrayOfString;
        
        private string id65_AutomaticTaskTemplate;
        
        private string id130_ArrayOfFileVersion;
        
        private string id80_IsAutomatic;
        
        private string id40_Status;
        
        private string id131_ArrayOfLanguageFile;
        
        private string id184_CurrentProjectPackageDueDate;
        
        private string id67_ComplexTaskTemplate;
        
        private string id228_ProjectFilePath;
        
        private string id43_PackageName;
        
        private string id33_ProjectPackageCreation;
        
        private string id5_Version;
        
        private string id185_CurrentProjectPackageGuid;
        
        private string id22_SettingsGroups;
        
        private string id47_Files;
        
        private string id230_ArchivedAt;
        
        private string id57_FilterName;
        
        private string id167_ArrayOfInt;
        
        private string id27_Task;
        
        private string id112_WordCountInformation;
        
        private string id169_Item;
        
        private string id171_TranslationMemoryFolder;
        
        private string id50_CreatePackageTranslationMemory;
        
        private string id220_Item;
        
        private string id234_PhysicalTranslationMemories;
        
        private string id187_LastWordCountFileTimeStamp;
        
        private string id196_MatchesFuzzy4;
        
        private string id194_MatchesFuzzy2;
        
        private string id195_MatchesFuzzy3;
        
        private string id53_DueDate;
        
        private string id193_MatchesFuzzy1;
        
        private string id37_ReturnPackageCreation;
        
        private string id86_CompletedAt;
        
        private string id224_Completed;
        
        private string id28_Workflow;
        
        private string id179_LastProjectPackageImportedAt;
        
        private string id105_ServerInfo;
        
        private string id231_OrganizationID;
        
        private string id79_IsReviewed;
        
        private string id183_Item;
        
        private string id201_FileTimeStamp;
        
        private string id155_ArrayOfTermbase;
        
        private string id161_PackageStatus;
        
        private string id159_ArrayOfTask;
        
        private string id137_ArrayOfAttribute;
        
        private string id140_ArrayOfSubTaskTemplate;
        
        private string id69_Name;

		/// <summary>
		/// Entry point for a whole document. It returns the Project as object, or null when the
		/// first content node is not an element. In that case UnknownNode gets the expected name
		/// ":Project" and nothing is built.
		/// </summary>
		public object Read63_Project() {
			object o = null;
			// Skips whitespace, comments, processing instructions and the XML declaration, so the
			// checks below see the first real node.
			Reader.MoveToContent();
			if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
				// Both the local name and the namespace must match. For example, a root element
				// named Project in another namespace falls through to the exception below.
				if (((object)(Reader.LocalName) == (object)this.id1_Project) 
							&& ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					// Passes isNullable false, so an xsi:nil on the root is not turned into null.
					// Passes checkType true, so a wrong xsi:type on the root is rejected.
					o = this.Read62_Project(false, true);
				}
				else {
					// Any other root element stops the read with an exception instead of returning
					// null.
					throw this.CreateUnknownNodeException();
				}
			}
			else {
				// Reached for a non-element node, such as the end of an empty document.
				// UnknownNode is given no target object and the expected name, and o stays null.
				UnknownNode(null, @":Project");
			}
			return ((object)(o));
		}

		/// <summary>
		/// Builds a Project from the current element. When isNullable is true, an xsi:nil element
		/// yields null. When checkType is true, any xsi:type must name id1_Project in namespace
		/// id2_Item or an exception is thrown. Attributes are read first, then child elements,
		/// which are matched in a fixed order by the state machine below.
		/// </summary>
		private Project Read62_Project(bool isNullable, bool checkType) {
			// The xsi:type attribute is only looked up when the caller asks for the type check.
			// Otherwise xsiType stays null and the check below is skipped.
			System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
			bool isNull = false;
			if (isNullable) {
				// ReadNull is only consulted for nullable callers. The entry point passes false,
				// so a root Project is never read as null.
				isNull = ReadNull();
			}
			if (checkType) {
				if (!(xsiType == null)) {
					// The check needs the type name to equal id1_Project and its namespace to equal
					// id2_Item. A derived or foreign xsi:type is rejected, not mapped.
					if (((object)(xsiType.Name) != (object)this.id1_Project) 
								|| ((object)(xsiType.Namespace) != (object)this.id2_Item)) {
						throw CreateUnknownTypeException(xsiType);
					}
				}
			}
			if (isNull) {
				return null;
			}
			Project o;
			// A fresh Project is filled in place. Properties whose attribute or element is missing
			// keep whatever value the Project constructor gives them.
			o = new Project();
			// The seven list properties are made non-null before anything is read. A Project with
			// no TargetLanguages, Termbases, MasterTermbaseIndexes, SettingsGroups, ProjectFiles,
			// Tasks or FileTypes elements then comes back with empty lists, not nulls. A list the
			// constructor already set is kept as it is.
			if ((o.TargetLanguages == null)) {
				o.TargetLanguages = new System.Collections.Generic.List<Language>();
			}
			System.Collections.Generic.List<Language> a_2 = o.TargetLanguages;
			if ((o.Termbases == null)) {
				o.Termbases = new System.Collections.Generic.List<Termbase>();
			}
			System.Collections.Generic.List<Termbase> a_3 = o.Termbases;
			if ((o.MasterTermbaseIndexes == null)) {
				o.MasterTermbaseIndexes = new System.Collections.Generic.List<LanguageIndexPair>();
			}
			System.Collections.Generic.List<LanguageIndexPair> a_4 = o.MasterTermbaseIndexes;
			if ((o.SettingsGroups == null)) {
				o.SettingsGroups = new System.Collections.Generic.List<SettingsGroup>();
			}
			System.Collections.Generic.List<SettingsGroup> a_5 = o.SettingsGroups;
			if ((o.ProjectFiles == null)) {
				o.ProjectFiles = new System.Collections.Generic.List<ProjectFile>();
			}
			System.Collections.Generic.List<ProjectFile> a_6 = o.ProjectFiles;
			if ((o.Tasks == null)) {
				o.Tasks = new System.Collections.Generic.List<Task>();
			}
			System.Collections.Generic.List<Task> a_7 = o.Tasks;
			if ((o.FileTypes == null)) {
				o.FileTypes = new System.Collections.Generic.List<FileTypeInformation>();
			}
			System.Collections.Generic.List<FileTypeInformation> a_8 = o.FileTypes;
			// One flag per attribute stops the same attribute from being assigned twice. This loop
			// only sets flags 0, 1 and 19 to 22.
			bool[] paramsRead = new bool[23];
			// Attributes may appear in any order, since each one is tested against every name on
			// each pass.
			while (Reader.MoveToNextAttribute()) {
				if (!paramsRead[0] && ((object)(Reader.LocalName) == (object)this.id3_Guid) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					// XmlConvert.ToGuid throws a FormatException for text that is not a valid
					// GUID, so a malformed Guid attribute aborts the whole read.
					o.Guid = System.Xml.XmlConvert.ToGuid(Reader.Value);
					paramsRead[0] = true;
				}
				else if (!paramsRead[1] && ((object)(Reader.LocalName) == (object)this.id4_ExternalId) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					// ExternalId, Version and Owner are copied as raw text, with no trimming or
					// validation. An empty attribute gives an empty string, not null.
					o.ExternalId = Reader.Value;
					paramsRead[1] = true;
				}
				else if (!paramsRead[19] && ((object)(Reader.LocalName) == (object)this.id5_Version) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					o.Version = Reader.Value;
					paramsRead[19] = true;
				}
				else if (!paramsRead[20] && ((object)(Reader.LocalName) == (object)this.id6_Owner) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					o.Owner = Reader.Value;
					paramsRead[20] = true;
				}
				else if (!paramsRead[21] && ((object)(Reader.LocalName) == (object)this.id7_ProjectTemplateGuid) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					// ProjectTemplateGuid and ReferenceProjectGuid parse the same way as Guid, so
					// a bad value in either one also throws.
					o.ProjectTemplateGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
					paramsRead[21] = true;
				}
				else if (!paramsRead[22] && ((object)(Reader.LocalName) == (object)this.id8_ReferenceProjectGuid) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
					o.ReferenceProjectGuid = System.Xml.XmlConvert.ToGuid(Reader.Value);
					paramsRead[22] = true;
				}
				else if (!IsXmlnsAttribute(Reader.Name)) {
					UnknownNode(o, @":Guid, :ExternalId, :Version, :Owner, :ProjectTemplateGuid, :ReferenceProjectGuid");
				}
			}
			// Moves the reader back from the last attribute to the element itself, because
			// IsEmptyElement and Skip must be used on the element node.
			Reader.MoveToElement();
			// A self-closing <Project .../> carries only attributes. It returns with the
			// element-based properties unset and the seven lists empty.
			if (Reader.IsEmptyElement) {
				Reader.Skip();
				return o;
			}
			// Consumes the start tag, so the loop below begins at the first child node.
			Reader.ReadStartElement();
			// whileIterations0 is the state counter that decides which child element is expected
			// next. whileIterations1 and readerCount1 are only handed to CheckReaderCount, which
			// uses them to track whether the reader moves forward between passes.
			int whileIterations0 = 0;
			Reader.MoveToContent();
			int whileIterations1 = 0;
			int readerCount1 = ReaderCount;
			// The loop ends at </Project>, or at None if the input runs out before the end tag.
			while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
				if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
					// Each case tests the current element against one expected name. On a match it
					// reads and consumes the element. On no match it only moves the state forward
					// and leaves the element in place, so the next pass tests the same element
					// against the next case. This is how optional elements that are absent get
					// skipped.
					int state = whileIterations0;
					switch (state) {
						case 0:
							{
								if (((object)(Reader.LocalName) == (object)this.id9_GeneralProjectInfo) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// On a match the state still moves to 1 after the read. At
									// most one GeneralProjectInfo is taken, and any later one is
									// handled by the later cases.
									o.GeneralProjectInfo = this.Read30_GeneralProjectInfo(false, true);
								}
								whileIterations0 = 1;
								break;
							}
						case 1:
							{
								if (((object)(Reader.LocalName) == (object)this.id10_SourceLanguage) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// The source language uses the same Language reader as each
									// TargetLanguage entry below.
									o.SourceLanguage = this.Read4_Language(false, true);
								}
								whileIterations0 = 2;
								break;
							}
						case 2:
							{
								// The list cases work differently from the single-value cases.
								// Every path through a match ends with a break that leaves
								// whileIterations0 at 2. The next element is therefore tested
								// against TargetLanguages again, and a second TargetLanguages
								// element adds its entries to the same list.
								if (((object)(Reader.LocalName) == (object)this.id11_TargetLanguages) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// For an xsi:nil TargetLanguages element, the list stays as
									// created before the loop (empty unless the constructor filled
									// it), and the state stays at 2.
									if (ReadNull()) {
										break;
									}
									if ((o.TargetLanguages == null)) {
										o.TargetLanguages = new System.Collections.Generic.List<Language>();
									}
									System.Collections.Generic.List<Language> a_2_0 = o.TargetLanguages;
									// An empty <TargetLanguages/> adds nothing. Skip consumes it,
									// and the state again stays at 2.
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations2 = 0;
									int readerCount2 = ReaderCount;
									// This inner loop reads the wrapper's children until its end
									// tag. It keeps its own progress counters, separate from those
									// of the outer loop.
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											// Only children named TargetLanguage in the expected
											// namespace become entries, appended in document
											// order. For example, three TargetLanguage children
											// give a list of three Language objects in that order.
											if (((object)(Reader.LocalName) == (object)this.id12_TargetLanguage) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_2_0 == null)) {
													Reader.Skip();
												}
												else {
													a_2_0.Add(this.Read4_Language(false, true));
												}
											}
											else {
												// A differently named child element, and any
												// non-element node in the wrapper, goes to
												// UnknownNode with no target object. Neither adds an
												// entry.
												UnknownNode(null, @":TargetLanguage");
											}
										}
										else {
											UnknownNode(null, @":TargetLanguage");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations2, ref readerCount2);
									}
									// Consumes </TargetLanguages>. The break that follows skips
									// the state change, which is what makes the re-test described
									// above happen.
									ReadEndElement();
									break;
								}
								whileIterations0 = 3;
								break;
							}
						case 3:
							{
								// The next four cases use the same reader,
								// Read46_TranslationMemory, for different properties. Only the
								// element name and its place in the sequence decide which property
								// is set. For example, a MasterTranslationMemory element that
								// comes after ReferenceTranslationMemory has already passed its
								// state, so it does not set MasterTranslationMemory.
								if (((object)(Reader.LocalName) == (object)this.id13_TemplateTranslationMemory) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									o.TemplateTranslationMemory = this.Read46_TranslationMemory(false, true);
								}
								whileIterations0 = 4;
								break;
							}
						case 4:
							{
								if (((object)(Reader.LocalName) == (object)this.id14_MasterTranslationMemory) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									o.MasterTranslationMemory = this.Read46_TranslationMemory(false, true);
								}
								whileIterations0 = 5;
								break;
							}
						case 5:
							{
								if (((object)(Reader.LocalName) == (object)this.id15_ReferenceTranslationMemory) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									o.ReferenceTranslationMemory = this.Read46_TranslationMemory(false, true);
								}
								whileIterations0 = 6;
								break;
							}
						case 6:
							{
								if (((object)(Reader.LocalName) == (object)this.id16_ProjectTranslationMemory) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									o.ProjectTranslationMemory = this.Read46_TranslationMemory(false, true);
								}
								whileIterations0 = 7;
								break;
							}
						case 7:
							{
								if (((object)(Reader.LocalName) == (object)this.id17_MasterTermbase) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// MasterTermbase takes a single Termbase object. The Termbases
									// list in the next case uses the same reader for each entry.
									o.MasterTermbase = this.Read35_Termbase(false, true);
								}
								whileIterations0 = 8;
								break;
							}
						case 8:
							{
								// Follows the same wrapper pattern as TargetLanguages. The state
								// stays at 8 after a match, nil or empty element, and each
								// Termbase child is appended in order.
								if (((object)(Reader.LocalName) == (object)this.id18_Termbases) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.Termbases == null)) {
										o.Termbases = new System.Collections.Generic.List<Termbase>();
									}
									System.Collections.Generic.List<Termbase> a_3_0 = o.Termbases;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations3 = 0;
									int readerCount3 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id19_Termbase) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_3_0 == null)) {
													Reader.Skip();
												}
												else {
													a_3_0.Add(this.Read35_Termbase(false, true));
												}
											}
											else {
												UnknownNode(null, @":Termbase");
											}
										}
										else {
											UnknownNode(null, @":Termbase");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations3, ref readerCount3);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 9;
								break;
							}
						case 9:
							{
								// The wrapper is named MasterTermbaseIndexes, but its entries are
								// expected as elements named Mappings, each read as a
								// LanguageIndexPair. A child named anything else is passed to
								// UnknownNode.
								if (((object)(Reader.LocalName) == (object)this.id20_MasterTermbaseIndexes) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.MasterTermbaseIndexes == null)) {
										o.MasterTermbaseIndexes = new System.Collections.Generic.List<LanguageIndexPair>();
									}
									System.Collections.Generic.List<LanguageIndexPair> a_4_0 = o.MasterTermbaseIndexes;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations4 = 0;
									int readerCount4 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id21_Mappings) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_4_0 == null)) {
													Reader.Skip();
												}
												else {
													a_4_0.Add(this.Read28_LanguageIndexPair(false, true));
												}
											}
											else {
												UnknownNode(null, @":Mappings");
											}
										}
										else {
											UnknownNode(null, @":Mappings");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations4, ref readerCount4);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 10;
								break;
							}
						case 10:
							{
								// SettingsGroups follows the wrapper pattern. Each SettingsGroup
								// child becomes one entry, and the state stays at 10 after a
								// match.
								if (((object)(Reader.LocalName) == (object)this.id22_SettingsGroups) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.SettingsGroups == null)) {
										o.SettingsGroups = new System.Collections.Generic.List<SettingsGroup>();
									}
									System.Collections.Generic.List<SettingsGroup> a_5_0 = o.SettingsGroups;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations5 = 0;
									int readerCount5 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id23_SettingsGroup) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_5_0 == null)) {
													Reader.Skip();
												}
												else {
													a_5_0.Add(this.Read20_SettingsGroup(false, true));
												}
											}
											else {
												UnknownNode(null, @":SettingsGroup");
											}
										}
										else {
											UnknownNode(null, @":SettingsGroup");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations5, ref readerCount5);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 11;
								break;
							}
						case 11:
							{
								// ProjectFiles follows the wrapper pattern. Each ProjectFile child
								// becomes one entry, read by Read11_ProjectFile in document order.
								if (((object)(Reader.LocalName) == (object)this.id24_ProjectFiles) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.ProjectFiles == null)) {
										o.ProjectFiles = new System.Collections.Generic.List<ProjectFile>();
									}
									System.Collections.Generic.List<ProjectFile> a_6_0 = o.ProjectFiles;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations6 = 0;
									int readerCount6 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id25_ProjectFile) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_6_0 == null)) {
													Reader.Skip();
												}
												else {
													a_6_0.Add(this.Read11_ProjectFile(false, true));
												}
											}
											else {
												UnknownNode(null, @":ProjectFile");
											}
										}
										else {
											UnknownNode(null, @":ProjectFile");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations6, ref readerCount6);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 12;
								break;
							}
						case 12:
							{
								// Tasks follows the wrapper pattern. Each Task child is read by
								// Read44_Task and appended, and the state stays at 12 after a
								// match.
								if (((object)(Reader.LocalName) == (object)this.id26_Tasks) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.Tasks == null)) {
										o.Tasks = new System.Collections.Generic.List<Task>();
									}
									System.Collections.Generic.List<Task> a_7_0 = o.Tasks;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations7 = 0;
									int readerCount7 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id27_Task) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_7_0 == null)) {
													Reader.Skip();
												}
												else {
													a_7_0.Add(this.Read44_Task(false, true));
												}
											}
											else {
												UnknownNode(null, @":Task");
											}
										}
										else {
											UnknownNode(null, @":Task");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations7, ref readerCount7);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 13;
								break;
							}
						case 13:
							{
								if (((object)(Reader.LocalName) == (object)this.id28_Workflow) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// Workflow is a single nested object. Like the other
									// single-value cases, the state moves to 14 whether or not the
									// element matched.
									o.Workflow = this.Read38_Workflow(false, true);
								}
								whileIterations0 = 14;
								break;
							}
						case 14:
							{
								// FileTypes follows the wrapper pattern, with FileTypeInformation
								// children read by Read37_FileTypeInformation.
								if (((object)(Reader.LocalName) == (object)this.id29_FileTypes) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									if (ReadNull()) {
										break;
									}
									if ((o.FileTypes == null)) {
										o.FileTypes = new System.Collections.Generic.List<FileTypeInformation>();
									}
									System.Collections.Generic.List<FileTypeInformation> a_8_0 = o.FileTypes;
									if (Reader.IsEmptyElement) {
										Reader.Skip();
										break;
									}
									Reader.ReadStartElement();
									Reader.MoveToContent();
									int whileIterations8 = 0;
									int readerCount8 = ReaderCount;
									while (((Reader.NodeType != System.Xml.XmlNodeType.EndElement) && (Reader.NodeType != System.Xml.XmlNodeType.None))) {
										if ((Reader.NodeType == System.Xml.XmlNodeType.Element)) {
											if (((object)(Reader.LocalName) == (object)this.id30_FileTypeInformation) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
												if ((a_8_0 == null)) {
													Reader.Skip();
												}
												else {
													a_8_0.Add(this.Read37_FileTypeInformation(false, true));
												}
											}
											else {
												UnknownNode(null, @":FileTypeInformation");
											}
										}
										else {
											UnknownNode(null, @":FileTypeInformation");
										}
										Reader.MoveToContent();
										CheckReaderCount(ref whileIterations8, ref readerCount8);
									}
									ReadEndElement();
									break;
								}
								whileIterations0 = 15;
								break;
							}
						case 15:
							{
								if (((object)(Reader.LocalName) == (object)this.id31_PackageOperations) && ((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// PackageOperations is read as one nested object by
									// Read56_PackageOperations, which handles its own child
									// structure.
									o.PackageOperations = this.Read56_PackageOperations(false, true);
								}
								whileIterations0 = 16;
								break;
							}
						case 16:
							{
								// This case tests only the namespace, not the local name. Any
								// element in the expected namespace that reaches state 16 is
								// stored whole in Any. For example, if SourceLanguage comes after
								// Tasks, the states before it have already passed, it matches
								// nothing until 16, and it ends up as the Any element instead of
								// setting SourceLanguage.
								if (((object)(Reader.NamespaceURI) == (object)this.id2_Item)) {
									// ReadXmlNode(false) consumes the whole element, including its
									// subtree, and returns it as a node, which is then cast to
									// XmlElement.
									o.Any = ((System.Xml.XmlElement)(ReadXmlNode(false)));
								}
								// The state moves to 17 whether or not Any was filled, so only one
								// element can ever be kept there. An element from another
								// namespace reaching this case is not consumed and is handled by
								// the default case on the next pass.
								whileIterations0 = 17;
								break;
							}
						default:
							{
								// Once the state is 17, every remaining child element goes to
								// UnknownNode with the partly built Project as its target. This
								// includes a second Any candidate and any known element that came
								// too late in the order.
								UnknownNode(((object)(o)), null);
								break;
							}
					}
				}
				else {
					// Non-element nodes between the children, such as stray text or CDATA, also go
					// to UnknownNode and do not change the state.
					UnknownNode(((object)(o)), null);
				}
				// Moves past whitespace and comments so that the loop test sees the next element
				// or the closing tag.
				Reader.MoveToContent();
				// Called once per pass with the outer loop's own counters, never with the state
				// counter whileIterations0. A pass that only moves the state forward without
				// consuming a node is still counted here.
				CheckReaderCount(ref whileIterations1, ref readerCount1);
			}
			// Consumes </Project>. The object is returned with all children read in the order
			// described above.
			ReadEndElement();
			return o;
		}
	}
}
