/*
 * Defines a fixed set of string identifiers as public constants on HelpID, plus one static helper
 * that builds a placeholder string from a caller's runtime type. Most values spell out the member
 * name exactly, but a number of them use a different spelling. A few members share the same value.
 * Because the members are const, each use is compiled into the referencing code as a literal.
 * Nothing here keeps state, so no call order matters.
 */
using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.Common
{
    /// <summary>
    /// HelpID derives from StudioConstants, so members declared there are also reachable through
    /// HelpID. The class itself adds only constants and one static method, and no instance is
    /// needed to use any of them.
    /// </summary>
    public class HelpID : StudioConstants
	{
        public const string TODO_UNKNOWN_HELP_TOPIC = "TODO_UNKNOWN_HELP_TOPIC";
        /// <summary>
        /// Most members follow this pattern, with the value spelling the member name exactly,
        /// underscores and case included. Being const, the literal is copied into every referencing
        /// assembly at compile time, so changing a value here does not reach already built callers
        /// until they are recompiled.
        /// </summary>
        public const string Add_Comment = "Add_Comment";
		public const string Add_Edit_Condition = "Add_Edit_Condition";
		public const string Add_Edit_Manual_Task_Type = "Add_Edit_Manual_Task_Type";
		public const string Add_Edit_User = "Add_Edit_User";
		public const string Add_Language_Direction = "Add_Language_Direction";
        public const string AnyTM_Server = "AnyTM_Server";
        /// <summary>
        /// Here the value differs from the member name: words are split by underscores and "to" and
        /// "and" are lowercase. A search for the member name will not find the value text.
        /// </summary>
        public const string AssignFilesToUsersAndPhase = "Assign_Files_to_Users_and_Phase";
		public const string AutoSuggest_Dictionaries = "AutoSuggest_Dictionaries";
		public const string Batch_Delete_Wizard_Applying_Batch_Delete_Script = "Batch_Delete_Wizard_Applying_Batch_Delete_Script";
		public const string Batch_Delete_Wizard_Batch_Delete_Filter = "Batch_Delete_Wizard_Batch_Delete_Filter";
		public const string Batch_Edit_Wizard_Applying_Batch_Edit_Script = "Batch_Edit_Wizard_Applying_Batch_Edit_Script";
		public const string Batch_Edit_Wizard_Batch_Edit_Script = "Batch_Edit_Wizard_Batch_Edit_Script";
		public const string Batch_Processing_General = "Batch_Processing_General";

		/// <summary>
		/// These Batch_Processing_ members each hold their own name as value. Values are compared
		/// as ordinary strings, so case and underscores must match exactly for two keys to be
		/// equal.
		/// </summary>
		public const string Batch_Processing_Analyze_Files = "Batch_Processing_Analyze_Files";
		public const string Batch_Processing_Export_Files = "Batch_Processing_Export_Files";
		public const string Batch_Processing_Fuzzy_Bands = "Batch_Processing_Fuzzy_Bands";
		public const string Batch_Processing_Pretranslate_Files = "Batch_Processing_Pretranslate_Files";
		public const string Batch_Processing_Project_Translation_Memory = "Batch_Processing_Project_Translation_Memory";
		public const string Batch_Processing_PseudoTranslate = "Batch_Processing_PseudoTranslate";
		public const string Batch_Processing_TM_Updates = "Batch_Processing_TM_Updates";
		public const string Batch_Processing_Export_For_Review = "Batch_Processing_Export_For_Review";
		public const string Batch_Processing_Import_From_Review = "Batch_Processing_Import_From_Review";
		public const string Batch_Processing_Wizard_Files = "Batch_Processing_Wizard_Files";
		public const string Batch_Processing_Wizard_Performing_Tasks = "Batch_Processing_Wizard_Performing_Tasks";
		public const string Batch_Processing_Wizard_Settings = "Batch_Processing_Wizard_Settings";
		public const string Batch_Processing_Wizard_Tasks = "Batch_Processing_Wizard_Tasks";
        public const string Batch_Processing_Retrofit = "Batch_Processing_Retrofit";

        public const string Batch_Processing_SegmentLock = "Batch_Processing_SegmentLock";
        /// <summary>
        /// The value keeps the lowercase "dialog_box" ending of the member name. Under ordinal
        /// comparison it is not equal to a spelling with capitals.
        /// </summary>
        public const string Change_Case_dialog_box = "Change_Case_dialog_box";
		public const string Change_File_Usage = "Change_File_Usage";
		public const string Create_Project_Package_Wizard_Additional_Options = "Create_Project_Package_Wizard_Additional_Options";
		public const string Create_Project_Package_Wizard_Creating_Packages = "Create_Project_Package_Wizard_Creating_Packages";
		public const string Create_Project_Package_Wizard_Project_Package_Options = "Create_Project_Package_Wizard_Project_Package_Options";
		public const string Create_Project_Package_Wizard_Review_Project_Packages = "Create_Project_Package_Wizard_Review_Project_Packages";
		public const string Create_Project_Package_Wizard_Select_Files = "Create_Project_Package_Wizard_Select_Files";
		public const string Create_Return_Package_Creating_Return_Package = "Create_Return_Package_Creating_Return_Package";
		public const string Create_Return_Package_Wizard_Return_Package_Options = "Create_Return_Package_Wizard_Return_Package_Options";
		public const string Create_Return_Package_Wizard_Select_Files = "Create_Return_Package_Wizard_Select_Files";
		public const string Create_Return_Package_Wizard_Verification = "Create_Return_Package_Wizard_Verification";
		public const string Create_Return_Package_Wizard_Verification_Results = "Create_Return_Package_Wizard_Verification_Results";
		public const string Customers = "Customers";
		public const string Default_Task_Sequence = "Default_Task_Sequence";
		public const string Display_Settings = "Display_Settings";
		public const string Document_Structure_Information = "Document_Structure_Information";
		public const string Edit_Action_Change_Field_Value = "Edit_Action_Change_Field_Value";
		public const string Edit_Action_Delete_Field_Values = "Edit_Action_Delete_Field_Values";
		public const string Edit_Action_Delete_Tags = "Edit_Action_Delete_Tags";
		public const string Edit_Action_Find_and_Replace_Text = "Edit_Action_Find_and_Replace_Text";
		public const string Edit_Comment = "Edit_Comment";
		public const string Edit_Comments = "Edit_Comments";
		public const string Edit_Translation_Unit = "Edit_Translation_Unit";
		public const string Editor_Settings_Automation = "Editor_Settings_Automation";
		public const string Editor_Settings_Autopropagate = "Editor_Settings_Autopropagate";
		public const string Editor_Settings_HitList = "Editor_Settings_HitList";
		public const string Editor_Settings_AutoSuggest = "Editor_Settings_AutoSuggest";
		public const string Editor_Settings_AutoSuggest_AutoText = "Editor_Settings_AutoSuggest_AutoText";
		/// <summary>
		/// The value drops the Editor_Settings_ prefix and is just "Setting_up_AnyAutoSuggest". It
		/// differs from the member name, unlike the neighbouring Editor_Settings_ members.
		/// </summary>
		public const string Editor_Settings_Setting_up_AnyAutoSuggest = "Setting_up_AnyAutoSuggest";
		public const string Editor_Settings_ConcordanceSearchWindow = "Editor_Settings_ConcordanceSearchWindow";
		public const string Editor_Settings_FontAdaptation = "Editor_Settings_FontAdaptation";
		public const string Editor_Settings_FragmentMatchesWindow = "Editor_Settings_FragmentMatchesWindow";
		public const string Editor_Settings_Languages = "Editor_Settings_Languages";
		public const string Editor_Settings_SpellCheck = "Editor_Settings_SpellCheck";
		/// <summary>
		/// The value is "Setting_up_AutoCorrect" rather than the member name, matching the pattern
		/// of Editor_Settings_Setting_up_AnyAutoSuggest above.
		/// </summary>
		public const string Editor_Settings_AutoCorrect = "Setting_up_AutoCorrect";
		public const string Editor_Settings_TranslationMemoryWindow = "Editor_Settings_TranslationMemoryWindow";
		public const string Editor_View = "Editor_View";
		public const string Export_Filters = "Export_Filters";
		public const string Export_Wizard_Export_Options = "Export_Wizard_Export_Options";
		public const string Export_Wizard_Exporting = "Export_Wizard_Exporting";
		public const string Field_Values = "Field_Values";
		public const string File_Settings_File = "File_Settings_File";
		public const string Files_View = "Files_View";
		/// <summary>
		/// The member name has no underscore, but the value inserts one: "Welcome_View".
		/// </summary>
		public const string WelcomeView = "Welcome_View";
        public const string Filter = "Filter";
		public const string Find_and_Replace = "Find_and_Replace";
		public const string TranslationMemoryAutomation_TranslationMemoryAutomationSupport = "TranslationMemoryAutomation_TranslationMemoryAutomationSupport";
		public const string FuzzyMatchRepair_Settings = "FuzzyMatchRepair_Settings";
		public const string Go_To = "Go_To";
		public const string Home_Tab_Alignment_View = "Home_Tab_Alignment_View";
		public const string Import_Filters = "Import_Filters";
		public const string Import_Microsoft_Outlook_User = "Import_Microsoft_Outlook_User";
		public const string Import_Wizard_Bilingual_Document_Import_Options = "Import_Wizard_Bilingual_Document_Import_Options";
		public const string Import_Wizard_General_Import_Options = "Import_Wizard_General_Import_Options";
		public const string Import_Wizard_Import_Files = "Import_Wizard_Import_Files";
		public const string Import_Wizard_Importing = "Import_Wizard_Importing";
		public const string Import_Wizard_TMX_Import_Options = "Import_Wizard_TMX_Import_Options";
		public const string Insert_Tag = "Insert_Tag";
		public const string Introducing_TelvoDex = "Introducing_TelvoDex";
		public const string Open_Document = "Open_Document";
		public const string Language_Choice = "Language_Choice";
		/// <summary>
		/// The value "Add_new_target_language" is unrelated to the member name. Language_Pairs1 on
		/// the next line holds its own name, so these two similarly named members yield different
		/// strings.
		/// </summary>
		public const string Language_Pairs = "Add_new_target_language";
		public const string Language_Pairs1 = "Language_Pairs1";
		/// <summary>
		/// The LCwiz_ members hold their own names as values, so each one is a distinct string.
		/// </summary>
		public const string LCwiz_ProjectName = "LCwiz_ProjectName";
		public const string LCwiz_TranslationEngine = "LCwiz_TranslationEngine";
		public const string LCwiz_PricingModel = "LCwiz_PricingModel";
		public const string LCwiz_Workflow = "LCwiz_Workflow";
		public const string LCwiz_Summary = "LCwiz_Summary";
		public const string Manager_View = "Manager_View";
		public const string Manual_Task_Types = "Manual_Task_Types";
		public const string Merge_Files = "Merge_Files";
		public const string Move_Files = "Move_Files";
		public const string New_Edit_Task_Sequence = "New_Edit_Task_Sequence";
		public const string New_Folder = "New_Folder";
		public const string New_Language_Resource_Group = "New_Language_Resource_Group";
		public const string New_Project_Wizard_Preparing_Project = "New_Project_Wizard_Preparing_Project";
		public const string New_Project_Wizard_BatchTask = "New_Project_Wizard_BatchTask";
		public const string New_Project_Wizard_Project_General = "New_Project_Wizard_Project_General";
		public const string New_Project_Wizard_Project_Summary = "New_Project_Wizard_Project_Summary";
		public const string New_Project_Wizard_Termbases = "New_Project_Wizard_Termbases";
		public const string New_Project_Wizard_Translation_Memories = "New_Project_Wizard_Translation_Memories";
        public const string New_Project_Wizard_OneStep = "New_Project_Wizard_OneStep";
        public const string New_Translation_Memory_Wizard_Creating = "New_Translation_Memory_Wizard_Creating";
		public const string New_Translation_Memory_Wizard_Fields_and_Settings = "New_Translation_Memory_Wizard_Fields_and_Settings";
		public const string New_Translation_Memory_Wizard_General = "New_Translation_Memory_Wizard_General";
		public const string New_Translation_Memory_Wizard_Language_Resources = "New_Translation_Memory_Wizard_Language_Resources";
		public const string NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Location = "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Location";
		public const string NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Settings = "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_Settings";
		public const string NewAutoSuggestDictionaryWizard_Creating_AutoSuggest_Dictionary = "NewAutoSuggestDictionaryWizard_Creating_AutoSuggest_Dictionary";
		public const string NewAutoSuggestDictionaryWizard_Select_TM = "NewAutoSuggestDictionaryWizard_Select_TM";
		public const string NewServerBasedTranslationMemoryWizard_Creating = "NewServerBasedTranslationMemoryWizard_Creating";
		public const string NewServerBasedTranslationMemoryWizard_FieldsandSettings = "NewServerBasedTranslationMemoryWizard_FieldsandSettings";
		public const string NewServerBasedTranslationMemoryWizard_General = "NewServerBasedTranslationMemoryWizard_General";
		public const string NewServerBasedTranslationMemoryWizard_LanguageResources = "NewServerBasedTranslationMemoryWizard_LanguageResources";
		public const string Open_Package_Wizard_Converting_Package = "Open_Package_Wizard_Converting_Package";
		public const string Open_Package_Wizard_Importing_Package = "Open_Package_Wizard_Importing_Package";
		public const string Open_Package_Wizard_Review_Package_Contents = "Open_Package_Wizard_Review_Package_Contents";
		public const string Opening_Cloud_Projects = "Opening_Cloud_Projects";
		public const string Options_Dialog_Box_Colors = "Options_Dialog_Box_Colors";
		public const string Options_Editor = "Options_Editor";
		public const string Options_Start = "Options_Start";
		public const string Options_TM_Maintenance_Editor = "Options_TM_Maintenance_Editor";
		public const string Processing_Files_for_Alignment = "Processing_Files_for_Alignment";
		public const string Project_Settings_Dialog_Box_Project = "Project_Settings_Dialog_Box_Project";
		public const string Project_Template_Settings_Dialog_Box_Project_Template = "Project_Template_Settings_Dialog_Box_Project_Template";
		public const string Project_Templates = "Project_Templates";
		public const string Projects_View = "Projects_View";
		public const string Recognition_Options = "Recognition_Options";
		public const string Repetitions_Found = "Repetitions_Found";
		public const string Reports_View = "Reports_View";
		public const string Results = "Results";
		public const string SaveReportsAsDialog = "SaveReportsAsDialog";
		public const string Selecting_TM_and_Documents_to_Align = "Selecting_TM_and_Documents_to_Align";
		public const string Select_Files = "Select_Files";
		public const string Select_Project_File = "Select_Project_File";
		public const string Setting_Alignment_and_TM_Import_Options = "Setting_Alignment_and_TM_Import_Options";
		/// <summary>
		/// This value differs from the previous line only by missing underscores inside
		/// "AlignmentandTMImport". The two are therefore unequal strings and act as separate keys.
		/// </summary>
		public const string Setting_AlignmentandTMImport_Options = "Setting_AlignmentandTMImport_Options";
		public const string SetupWizard_CurrentUserPage = "SetupWizard_CurrentUserPage";
		public const string SetupWizard_SamplesPage = "SetupWizard_SamplesPage";
		public const string SetupWizard_UserProfilePage = "SetupWizard_UserProfilePage";
		public const string SetupWizard_WelcomePage = "SetupWizard_WelcomePage";
		public const string Spell_Checker = "Spell_Checker";
		public const string Split_Band = "Split_Band";
		public const string Step_1_Select_TM_for_Alignment = "Step_1_Select_TM_for_Alignment";
		public const string Step_2_Select_Files_to_Align = "Step_2_Select_Files_to_Align";
		public const string Task_Results = "Task_Results";
		public const string Task_Sequences = "Task_Sequences";
		/// <summary>
		/// CreateTermbase further down holds this same string "Termbases". By value, the two
		/// members cannot be told apart.
		/// </summary>
		public const string Termbases = "Termbases";
		public const string TMSettings_Abbreviations = "TMSettings_Abbreviations";
		public const string TMSettings_Add_Edit_Rule_Exception = "TMSettings_Add_Edit_Rule_Exception";
		public const string TMSettings_Add_Edit_SegmentationRule = "TMSettings_Add_Edit_SegmentationRule";
		public const string TMSettings_EditSegmentationRules = "TMSettings_EditSegmentationRules";
		public const string TMSettings_Ordinal_Followers = "TMSettings_Ordinal_Followers";
		public const string TMSettings_Variables = "TMSettings_Variables";
		public const string TMSettings_Numbers = "TMSettings_Numbers";
		public const string TMSettings_Currency = "TMSettings_Currency";
		public const string TMSettings_Measurements = "TMSettings_Measurements";
		public const string TMSettings_Dates = "TMSettings_Dates";
		/// <summary>
		/// The words are reversed in the value, "About_TQA", so it does not begin with the TQA_
		/// prefix the member name has.
		/// </summary>
		public const string TQA_About = "About_TQA";
		public const string TQA_Categories = "TQA_Categories";
		public const string TQA_Severities = "TQA_Severities";
		public const string TQA_Scoring = "TQA_Scoring";
		/// <summary>
		/// The value inserts an underscore that the member name lacks: "TQA_Document_Types".
		/// </summary>
		public const string TQA_DocumentTypes = "TQA_Document_Types";
		public const string TQA_Creation = "TQA_Creation";
		public const string TQA_Profiles = "TQA_Profiles";
		/// <summary>
		/// The value appends "_About" to the member name, giving "Translation_Memory_About".
		/// </summary>
		public const string Translation_Memory = "Translation_Memory_About";
		public const string Translation_Memory_Auto_Substitution = "Translation_Memory_Auto_Substitution";
		public const string Translation_Memory_Dates_Times = "Translation_Memory_Dates_Times";
		public const string Translation_Memory_Filters = "Translation_Memory_Filters";
		public const string Translation_Memory_Language_Resources = "Translation_Memory_Language_Resources";
		public const string Translation_Memory_Measurements = "Translation_Memory_Measurements";
		/// <summary>
		/// The value splits the last word into "Numbers_Currency", while the member name keeps it
		/// joined.
		/// </summary>
		public const string Translation_Memory_NumbersCurrency = "Translation_Memory_Numbers_Currency";
		public const string Translation_Memory_Password = "Translation_Memory_Password";
		public const string Translation_Memory_Penalties = "Translation_Memory_Penalties";
		public const string Translation_Memory_Search = "Translation_Memory_Search";
		public const string Translation_Memory_Settings_Dialog_Box_Access_Rights = "Translation_Memory_Settings_Dialog_Box_Access_Rights";
		public const string Translation_Memory_Settings_Dialog_Box_Performance_and_Tuning = "Translation_Memory_Settings_Dialog_Box_Performance_and_Tuning";
		public const string Translation_Memory_Settings_Dialog_Box_Fragment_Alignment = "Translation_Memory_Settings_Dialog_Box_Fragment_Alignment";
		public const string Translation_Memory_Setup = "Translation_Memory_Setup";
		public const string Translation_Memory_Setup_Dialog_Box_Fields_and_Settings = "Translation_Memory_Setup_Dialog_Box_Fields_and_Settings";
		public const string Translation_Memory_Setup_Dialog_Box_Language_Resources = "Translation_Memory_Setup_Dialog_Box_Language_Resources";
		public const string Translation_Memory_Update = "Translation_Memory_Update";
		public const string TranslationMemory_View = "TranslationMemory_View";
		public const string Users = "Users";
		/// <summary>
		/// The value drops the TQA_ prefix and is only
		/// "Calculating_and_Overriding_the_Pass_Fail_Result".
		/// </summary>
		public const string TQA_Calculating_and_Overriding_the_Pass_Fail_Result = "Calculating_and_Overriding_the_Pass_Fail_Result";
        public const string Planning_Assignments_Settings = "Planning_Assignments_Settings";
        public const string Applying_Perfect_Match = "Applying_Perfect_Match";
        /// <summary>
        /// The value keeps only the part after the wizard prefix, "Migrate_TMs_To_Cloud". The next
        /// line does the same for termbases with "Migrate_Tbs_To_Cloud".
        /// </summary>
        public const string TmCloudMigrationWizard_Migrate_TMs_To_Cloud = "Migrate_TMs_To_Cloud";
        public const string TbCloudMigrationWizard_Migrate_Tbs_To_Cloud = "Migrate_Tbs_To_Cloud";
        public const string Scan_Settings = "Scan_Settings";
        /// <summary>
        /// From here to Termbase_Settings, the values use underscore-separated words even where the
        /// member names are joined, for example TermbasesView gives "Termbases_View".
        /// </summary>
        public const string TermbasesView = "Termbases_View";
        public const string OpenTermbase = "Open_Termbase";
        /// <summary>
        /// The value is "Termbases", the same string held by the Termbases member. Either member
        /// produces an equal key.
        /// </summary>
        public const string CreateTermbase = "Termbases";
        public const string ImportTerms = "Import_Terms";
        public const string ExportTerms = "Export_Terms";
        /// <summary>
        /// The value uses lowercase "to" while the member name uses "To". Because ordinal string
        /// comparison is case sensitive, only the value spelling matters when keys are matched.
        /// </summary>
        public const string Migrate_SDLTB_To_TTB = "Migrate_SDLTB_to_TTB";
        public const string Migrate_TTB_To_SDLTB = "Migrate_TTB_to_SDLTB";
        public const string Termbase_Settings = "Termbase_Settings";

        #region NEW constants GS go here
        /// <summary>
        /// The value "ADF2.0" is short and contains a digit and a period. Unlike most members, it
        /// does not repeat the member name.
        /// </summary>
        public const string AdvancedDisplayFilter = "ADF2.0";
        /// <summary>
        /// The value is an uppercase prefix joined to "Appstore", not the member name. Its casing
        /// differs from the other values.
        /// </summary>
        public const string AppStoreIntegrationPlugin = "GARLETOR_Appstore";
        /// <summary>
        /// Apart from the two members above, every constant in this region holds its own name as
        /// value.
        /// </summary>
        public const string NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_TranslationUnits = "NewAutoSuggestDictionaryWizard_AutoSuggest_Dictionary_TranslationUnits";
        public const string OpenServerBasedTmWizard_SelectTmPage = "OpenServerBasedTmWizard_SelectTmPage";
        public const string NewServerBasedTranslationMemoryWizard_LanguageDirections = "NewServerBasedTranslationMemoryWizard_LanguageDirections";
        public const string OpenServerBasedTmWizard_SelectTmLanguageDirectionPage = "OpenServerBasedTmWizard_SelectTmLanguageDirectionPage";
        public const string Translation_Memory_Setup_Dialog_Box_Language_Pairs = "Translation_Memory_Setup_Dialog_Box_Language_Pairs";
        public const string SelectLanguageDirectionsDialog = "SelectLanguageDirectionsDialog";
        public const string SelectServerBasedTmLanguageDirectionDialog = "SelectServerBasedTmLanguageDirectionDialog";
        public const string ServerBrowser_SelectFieldGroupTemplate = "ServerBrowser_SelectFieldGroupTemplate";
        public const string ServerBrowser_SelectLanguageResourceTemplate = "ServerBrowser_SelectLanguageResourceTemplate";
        public const string ServerBrowser_SelectTranslationMemoryContainer = "ServerBrowser_SelectTranslationMemoryContainer";
        public const string ServerBrowser_SelectServerBasedTranslationMemory = "ServerBrowser_SelectServerBasedTranslationMemory";
        public const string ServerBrowser_SelectLocation = "ServerBrowser_SelectLocation";
        #endregion

        /// <summary>
        /// These members up to PublishProjectOperation_Results again hold their own names as
        /// values.
        /// </summary>
        public const string Editor_Settings_TrackChanges = "Editor_Settings_TrackChanges";
        public const string New_Project_Wizard_Project_Bilingual_Files = "New_Project_Wizard_Project_Bilingual_Files";
        public const string Batch_Processing_Wizard_PerfectMatch = "Batch_Processing_Wizard_PerfectMatch";
        public const string Batch_Processing_Verify_Files = "Batch_Processing_Verify_Files";
        public const string SelectOriginalNativeFileWizard_General = "SelectOriginalNativeFileWizard_General";
        public const string PublishProjectOperation_Results = "PublishProjectOperation_Results";
        /// <summary>
        /// The publish and open-server members use short phrase values, "Publish_Project_Details",
        /// "Publish_Project_Publishing" and "Open_Server_Project", not their member names.
        /// </summary>
        public const string PublishProjectWizard_UserInputPage = "Publish_Project_Details";
        public const string PublishProjectWizard_ProcessingPage = "Publish_Project_Publishing";
        public const string OpenServerProjectWizard_UserInputPage = "Open_Server_Project";
        /// <summary>
        /// KeepChangesDialog_CheckOut and KeepChangesDialog_UndoCheckOut below hold this same
        /// "Check_Out" string. All three members produce one equal value, and comparing the string
        /// cannot show which member supplied it.
        /// </summary>
        public const string CheckOutDialog = "Check_Out";
        /// <summary>
        /// The value "Check_In" is distinct from the three "Check_Out" members.
        /// </summary>
        public const string CheckInDialog = "Check_In";
        /// <summary>
        /// The value names the action, "Download_Specific_Version", not the member name.
        /// </summary>
        public const string GetSpecificVersionDialog = "Download_Specific_Version";
        public const string KeepChangesDialog_CheckOut = "Check_Out";
        public const string KeepChangesDialog_UndoCheckOut = "Check_Out";

        /// <summary>
        /// Builds a placeholder from the caller's runtime type, so passing this from a base-class
        /// method reports the derived class. It is a method, not a const, so its result cannot be
        /// used where C# requires a constant, such as attribute arguments or switch case labels. A
        /// null caller throws NullReferenceException from the GetType call.
        /// </summary>
        public static string TODO_HELP_TOPIC_THIS(object caller)
        {
            return "TODO HELP TOPIC: CALLING CLASS=" + caller.GetType().ToString();
        }
    }
}
