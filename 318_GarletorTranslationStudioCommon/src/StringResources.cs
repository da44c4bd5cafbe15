/*
 * Exposes a set of text entries as static read-only string properties, each of which fetches one
 * named entry from ResourceManager for the culture held in resourceCulture. Every getter follows
 * the same pattern: it passes a fixed key, spelled the same as the property's own name, together
 * with resourceCulture to GetString, and returns the result unchanged. No getter caches, formats,
 * trims or checks what comes back, so each read is a new lookup that uses whatever resourceCulture
 * holds at that moment. The properties share no state apart from ResourceManager and
 * resourceCulture, so they can be read in any order.
 */
namespace Garletor.TranslationStudio.Common {
    public partial class StringResources {

        /// <summary>
        /// The property is static and has no setter, so callers reach it as
        /// StringResources.SupportAndMaintenanceAgreementAction_Name without creating an instance.
        /// Its text can change only through the resource entry itself or through the culture used
        /// to look it up.
        /// </summary>
        public static string SupportAndMaintenanceAgreementAction_Name {
            get {
                // At run time the string literal selects the entry, not the property name.
                // Renaming the property leaves the lookup as it is, but editing the literal points
                // the getter at another entry, which must exist under exactly that name for its
                // text to come back.
                return ResourceManager.GetString("SupportAndMaintenanceAgreementAction_Name", resourceCulture);
            }
        }

        /// <summary>
        /// SwitchToSourceLanguageJobRequest_Name is one of four ...JobRequest_Name keys in this
        /// set, together with SynchronizeProjectJobRequest_Name,
        /// TranslationMemoryLoadJobRequest_Name and UpdateFileJobRequest_Name. Each is looked up on
        /// its own, so an entry missing for one culture affects only that property.
        /// </summary>
        public static string SwitchToSourceLanguageJobRequest_Name {
            get {
                // If the key has no entry for the requested culture, whatever GetString yields for
                // that miss goes straight back to the caller. The getter supplies no default text,
                // so a caller that needs a fallback has to apply it itself.
                return ResourceManager.GetString("SwitchToSourceLanguageJobRequest_Name", resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property twice makes two separate GetString calls. For example, if
        /// resourceCulture is changed between the two reads, the second call passes the new culture
        /// and may return different text for the same key.
        /// </summary>
        public static string SynchronizeProjectJobRequest_Name {
            get {
                return ResourceManager.GetString("SynchronizeProjectJobRequest_Name", resourceCulture);
            }
        }

        /// <summary>
        /// Seven SystemFields_ names come in pairs here, a plain key and one ending in _Label:
        /// ChangeDate, ChangeUser, CreationDate, CreationUser, UseCount, UseDate and UseUser. The
        /// two keys of a pair are separate entries and can hold different text.
        /// </summary>
        public static string SystemFields_ChangeDate {
            get {
                return ResourceManager.GetString("SystemFields_ChangeDate", resourceCulture);
            }
        }

        /// <summary>
        /// This getter has no link to SystemFields_ChangeDate above. A caller that wants this entry
        /// must read this property, and editing the text of one entry leaves the other untouched.
        /// </summary>
        public static string SystemFields_ChangeDate_Label {
            get {
                return ResourceManager.GetString("SystemFields_ChangeDate_Label", resourceCulture);
            }
        }

        /// <summary>
        /// Each key in a pair must stay distinct from its partner. If this literal were changed to
        /// SystemFields_ChangeUser_Label, for example, two properties would return the same entry.
        /// </summary>
        public static string SystemFields_ChangeUser {
            get {
                return ResourceManager.GetString("SystemFields_ChangeUser", resourceCulture);
            }
        }

        public static string SystemFields_ChangeUser_Label {
            get {
                return ResourceManager.GetString("SystemFields_ChangeUser_Label", resourceCulture);
            }
        }

        /// <summary>
        /// The Creation pair is built the same way as the Change pair. CreationDate and
        /// CreationDate_Label are two lookups with two keys, and neither key is built from the
        /// other at run time.
        /// </summary>
        public static string SystemFields_CreationDate {
            get {
                return ResourceManager.GetString("SystemFields_CreationDate", resourceCulture);
            }
        }

        public static string SystemFields_CreationDate_Label {
            get {
                return ResourceManager.GetString("SystemFields_CreationDate_Label", resourceCulture);
            }
        }

        public static string SystemFields_CreationUser {
            get {
                return ResourceManager.GetString("SystemFields_CreationUser", resourceCulture);
            }
        }

        public static string SystemFields_CreationUser_Label {
            get {
                return ResourceManager.GetString("SystemFields_CreationUser_Label", resourceCulture);
            }
        }

        /// <summary>
        /// SystemFields_StructureContext is the only SystemFields_ key in this set without a _Label
        /// partner. A caller that expects a label form for it has no matching property to read
        /// here.
        /// </summary>
        public static string SystemFields_StructureContext {
            get {
                return ResourceManager.GetString("SystemFields_StructureContext", resourceCulture);
            }
        }

        /// <summary>
        /// UseCount, UseDate and UseUser complete the seven plain and _Label pairs. With
        /// StructureContext that makes fifteen SystemFields_ properties in total.
        /// </summary>
        public static string SystemFields_UseCount {
            get {
                return ResourceManager.GetString("SystemFields_UseCount", resourceCulture);
            }
        }

        public static string SystemFields_UseCount_Label {
            get {
                return ResourceManager.GetString("SystemFields_UseCount_Label", resourceCulture);
            }
        }

        public static string SystemFields_UseDate {
            get {
                return ResourceManager.GetString("SystemFields_UseDate", resourceCulture);
            }
        }

        public static string SystemFields_UseDate_Label {
            get {
                return ResourceManager.GetString("SystemFields_UseDate_Label", resourceCulture);
            }
        }

        public static string SystemFields_UseUser {
            get {
                return ResourceManager.GetString("SystemFields_UseUser", resourceCulture);
            }
        }

        public static string SystemFields_UseUser_Label {
            get {
                return ResourceManager.GetString("SystemFields_UseUser_Label", resourceCulture);
            }
        }

        /// <summary>
        /// The getter only performs the lookup. It receives no languages and compares none, so any
        /// check of source against target happens in the code that reads this text.
        /// </summary>
        public static string TargetLanguageIsSameAsSource {
            get {
                return ResourceManager.GetString("TargetLanguageIsSameAsSource", resourceCulture);
            }
        }

        /// <summary>
        /// TaskActionDialogMessage and TaskActionDialogMessage_SpecifficFile are distinct keys. The
        /// getter does not choose between them for the caller; whichever property the caller reads
        /// decides which entry is fetched.
        /// </summary>
        public static string TaskActionDialogMessage {
            get {
                return ResourceManager.GetString("TaskActionDialogMessage", resourceCulture);
            }
        }

        /// <summary>
        /// The key is matched exactly as it is written in the literal. Code that builds this key by
        /// joining TaskActionDialogMessage to a suffix would need to reproduce that spelling to
        /// reach the same entry.
        /// </summary>
        public static string TaskActionDialogMessage_SpecifficFile {
            get {
                return ResourceManager.GetString("TaskActionDialogMessage_SpecifficFile", resourceCulture);
            }
        }

        /// <summary>
        /// TaskExecutionMessagesControl_NoFile and TaskHandlerNotificationGroup_Title have no
        /// variants in this set. Each maps one key to one entry and nothing else.
        /// </summary>
        public static string TaskExecutionMessagesControl_NoFile {
            get {
                return ResourceManager.GetString("TaskExecutionMessagesControl_NoFile", resourceCulture);
            }
        }

        public static string TaskHandlerNotificationGroup_Title {
            get {
                return ResourceManager.GetString("TaskHandlerNotificationGroup_Title", resourceCulture);
            }
        }

        /// <summary>
        /// The four TaskListControl_ keys split two ways: Automatic or Manual, each with or without
        /// a Cloud prefix. Each of the four combinations is its own entry, so no text is built by
        /// joining a Cloud part to an Automatic or Manual part.
        /// </summary>
        public static string TaskListControl_AutomaticTask {
            get {
                return ResourceManager.GetString("TaskListControl_AutomaticTask", resourceCulture);
            }
        }

        public static string TaskListControl_CloudAutomaticTask {
            get {
                return ResourceManager.GetString("TaskListControl_CloudAutomaticTask", resourceCulture);
            }
        }

        public static string TaskListControl_CloudManualTask {
            get {
                return ResourceManager.GetString("TaskListControl_CloudManualTask", resourceCulture);
            }
        }

        public static string TaskListControl_ManualTask {
            get {
                return ResourceManager.GetString("TaskListControl_ManualTask", resourceCulture);
            }
        }

        /// <summary>
        /// The text is returned exactly as stored. If the entry contains placeholders, they are
        /// filled in only when a caller passes the text to a formatting call; nothing is
        /// substituted here.
        /// </summary>
        public static string TaskMessagesCellRenderer_Format {
            get {
                return ResourceManager.GetString("TaskMessagesCellRenderer_Format", resourceCulture);
            }
        }

        /// <summary>
        /// There are eleven TaskStatus_ keys here: Assigned, Cancelled, Cancelling, Completed,
        /// CompletedAndMessageCounts, Failed, FailedAndMessageCounts, New, PartiallyCompleted,
        /// Skipped and Started. No getter maps a status value to a key, so the caller must pick the
        /// right property for each state.
        /// </summary>
        public static string TaskStatus_Assigned {
            get {
                return ResourceManager.GetString("TaskStatus_Assigned", resourceCulture);
            }
        }

        public static string TaskStatus_Cancelled {
            get {
                return ResourceManager.GetString("TaskStatus_Cancelled", resourceCulture);
            }
        }

        /// <summary>
        /// Cancelling and Cancelled are separate keys with separate text. Which of the two is shown
        /// depends only on which property the caller reads.
        /// </summary>
        public static string TaskStatus_Cancelling {
            get {
                return ResourceManager.GetString("TaskStatus_Cancelling", resourceCulture);
            }
        }

        public static string TaskStatus_Completed {
            get {
                return ResourceManager.GetString("TaskStatus_Completed", resourceCulture);
            }
        }

        /// <summary>
        /// This is a plain lookup, just like TaskStatus_Completed. The getter takes no counts and
        /// inserts none, so numbers appear in the output only if the caller supplies them to the
        /// returned text.
        /// </summary>
        public static string TaskStatus_CompletedAndMessageCounts {
            get {
                return ResourceManager.GetString("TaskStatus_CompletedAndMessageCounts", resourceCulture);
            }
        }

        public static string TaskStatus_Failed {
            get {
                return ResourceManager.GetString("TaskStatus_Failed", resourceCulture);
            }
        }

        /// <summary>
        /// Completed and Failed are the only statuses in this set that have an AndMessageCounts
        /// variant. Code that shows counts for another status, such as PartiallyCompleted, has no
        /// counted entry to read here.
        /// </summary>
        public static string TaskStatus_FailedAndMessageCounts {
            get {
                return ResourceManager.GetString("TaskStatus_FailedAndMessageCounts", resourceCulture);
            }
        }

        public static string TaskStatus_New {
            get {
                return ResourceManager.GetString("TaskStatus_New", resourceCulture);
            }
        }

        /// <summary>
        /// PartiallyCompleted is its own key. It is not built from TaskStatus_Completed, and
        /// editing one of the two entries does not change the other.
        /// </summary>
        public static string TaskStatus_PartiallyCompleted {
            get {
                return ResourceManager.GetString("TaskStatus_PartiallyCompleted", resourceCulture);
            }
        }

        public static string TaskStatus_Skipped {
            get {
                return ResourceManager.GetString("TaskStatus_Skipped", resourceCulture);
            }
        }

        public static string TaskStatus_Started {
            get {
                return ResourceManager.GetString("TaskStatus_Started", resourceCulture);
            }
        }

        /// <summary>
        /// Six Termbase_ keys follow. Each getter fetches only its own entry and holds no state
        /// about any termbase, so the order in which they are read does not matter.
        /// </summary>
        public static string Termbase_Already_Open_Text {
            get {
                return ResourceManager.GetString("Termbase_Already_Open_Text", resourceCulture);
            }
        }

        public static string Termbase_Error_Continue_Opening {
            get {
                return ResourceManager.GetString("Termbase_Error_Continue_Opening", resourceCulture);
            }
        }

        /// <summary>
        /// Three of the Termbase_ keys end in Local_Tb: NewerVersion, Unupdateable and Outdated.
        /// Each has its own entry, so a caller has to pick the key that matches the case it has
        /// found.
        /// </summary>
        public static string Termbase_Error_NewerVersion_Local_Tb {
            get {
                return ResourceManager.GetString("Termbase_Error_NewerVersion_Local_Tb", resourceCulture);
            }
        }

        public static string Termbase_Error_Unupdateable_Local_Tb {
            get {
                return ResourceManager.GetString("Termbase_Error_Unupdateable_Local_Tb", resourceCulture);
            }
        }

        public static string Termbase_Open_Error_Text {
            get {
                return ResourceManager.GetString("Termbase_Open_Error_Text", resourceCulture);
            }
        }

        public static string Termbase_Open_Outdated_Local_Tb {
            get {
                return ResourceManager.GetString("Termbase_Open_Outdated_Local_Tb", resourceCulture);
            }
        }

        /// <summary>
        /// The TmBrowserControl_ prefix covers three keys here: one error key and two Header_ keys,
        /// for SourceLanguage and TargetLanguage. Each header has a separate entry, so the two can
        /// be translated differently.
        /// </summary>
        public static string TmBrowserControl_Error_NoTmSelected {
            get {
                return ResourceManager.GetString("TmBrowserControl_Error_NoTmSelected", resourceCulture);
            }
        }

        public static string TmBrowserControl_Header_SourceLanguage {
            get {
                return ResourceManager.GetString("TmBrowserControl_Header_SourceLanguage", resourceCulture);
            }
        }

        public static string TmBrowserControl_Header_TargetLanguage {
            get {
                return ResourceManager.GetString("TmBrowserControl_Header_TargetLanguage", resourceCulture);
            }
        }

        /// <summary>
        /// TmContainerServerBrowser_, TmServerBrowser_, TmServerBrowserDialog_ and
        /// TmServerBrowserDialogControl_ are four different prefixes. Each literal must carry its
        /// own prefix exactly, or the lookup reaches no entry.
        /// </summary>
        public static string TmContainerServerBrowser_SelectTmContainer {
            get {
                return ResourceManager.GetString("TmContainerServerBrowser_SelectTmContainer", resourceCulture);
            }
        }

        public static string TmServerBrowser_NoTemplate {
            get {
                return ResourceManager.GetString("TmServerBrowser_NoTemplate", resourceCulture);
            }
        }

        public static string TmServerBrowserDialog_NoServerObjectSelected {
            get {
                return ResourceManager.GetString("TmServerBrowserDialog_NoServerObjectSelected", resourceCulture);
            }
        }

        /// <summary>
        /// The NoneNode and ServerNode keys under TmServerBrowserDialogControl_ are fetched
        /// separately. Any pairing between them exists only in the code that reads them.
        /// </summary>
        public static string TmServerBrowserDialogControl_NoneNode {
            get {
                return ResourceManager.GetString("TmServerBrowserDialogControl_NoneNode", resourceCulture);
            }
        }

        public static string TmServerBrowserDialogControl_ServerNode {
            get {
                return ResourceManager.GetString("TmServerBrowserDialogControl_ServerNode", resourceCulture);
            }
        }

        /// <summary>
        /// TMsShouldbeMigrated is matched exactly as written, including its mixed capitals. Its
        /// text is returned without change.
        /// </summary>
        public static string TMsShouldbeMigrated {
            get {
                return ResourceManager.GetString("TMsShouldbeMigrated", resourceCulture);
            }
        }

        /// <summary>
        /// The two TQE...FriendlyName keys are independent lookups with nothing shared between them
        /// except ResourceManager and resourceCulture.
        /// </summary>
        public static string TQEWelleTixFriendlyName {
            get {
                return ResourceManager.GetString("TQEWelleTixFriendlyName", resourceCulture);
            }
        }

        public static string TQESmartReviewFriendlyName {
            get {
                return ResourceManager.GetString("TQESmartReviewFriendlyName", resourceCulture);
            }
        }

        /// <summary>
        /// TranslatableTaskHandler_ has four NotificationDescription keys: SingleFile or
        /// MultipleFiles, each with or without _GroupAccept. These getters do not choose among them
        /// based on a file count, so the caller must read the variant that fits its case.
        /// </summary>
        public static string TranslatableTaskHandler_NotificationDescription_MultipleFiles {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationDescription_MultipleFiles", resourceCulture);
            }
        }

        /// <summary>
        /// The _GroupAccept variant is a full key of its own. Appending _GroupAccept to a key
        /// string at run time would only work because this literal happens to spell the combined
        /// name the same way.
        /// </summary>
        public static string TranslatableTaskHandler_NotificationDescription_MultipleFiles_GroupAccept {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationDescription_MultipleFiles_GroupAccept", resourceCulture);
            }
        }

        public static string TranslatableTaskHandler_NotificationDescription_SingleFile {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationDescription_SingleFile", resourceCulture);
            }
        }

        public static string TranslatableTaskHandler_NotificationDescription_SingleFile_GroupAccept {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationDescription_SingleFile_GroupAccept", resourceCulture);
            }
        }

        /// <summary>
        /// The plain title key and TranslatableTaskHandler_NotificationTitle_GroupAccept differ in
        /// more than the suffix, so the GroupAccept key cannot be formed by appending _GroupAccept
        /// to this literal.
        /// </summary>
        public static string TranslatableTaskHandler_NotificationTItle {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationTItle", resourceCulture);
            }
        }

        public static string TranslatableTaskHandler_NotificationTitle_GroupAccept {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotificationTitle_GroupAccept", resourceCulture);
            }
        }

        /// <summary>
        /// The group title key is matched exactly as written, just like the others. It stands apart
        /// from the two NotificationTitle keys above.
        /// </summary>
        public static string TranslatableTaskHandler_NotitficationGroupTitle {
            get {
                return ResourceManager.GetString("TranslatableTaskHandler_NotitficationGroupTitle", resourceCulture);
            }
        }

        /// <summary>
        /// TranslateAndAnalyzeNotSupportFileTm and TranslateAndAnalyzeSupportsServerTmOnly are
        /// separate entries. The getters make no check of the kind of memory; they return text
        /// only.
        /// </summary>
        public static string TranslateAndAnalyzeNotSupportFileTm {
            get {
                return ResourceManager.GetString("TranslateAndAnalyzeNotSupportFileTm", resourceCulture);
            }
        }

        public static string TranslateAndAnalyzeSupportsServerTmOnly {
            get {
                return ResourceManager.GetString("TranslateAndAnalyzeSupportsServerTmOnly", resourceCulture);
            }
        }

        /// <summary>
        /// TranslationMemories, TranslationMemories_FileFilter and
        /// TranslationMemories_FileFilter_Tmx are three independent keys. The _Tmx entry is not
        /// derived from the general filter entry, so a change to one does not carry over to the
        /// other.
        /// </summary>
        public static string TranslationMemories {
            get {
                return ResourceManager.GetString("TranslationMemories", resourceCulture);
            }
        }

        public static string TranslationMemories_FileFilter {
            get {
                return ResourceManager.GetString("TranslationMemories_FileFilter", resourceCulture);
            }
        }

        public static string TranslationMemories_FileFilter_Tmx {
            get {
                return ResourceManager.GetString("TranslationMemories_FileFilter_Tmx", resourceCulture);
            }
        }

        /// <summary>
        /// TranslationMemoriesControl_ is the largest prefix group here, with forty-one keys
        /// running through TranslationMemoriesControl_UpgradeTranslationMemory. Each getter is the
        /// same one-line lookup.
        /// </summary>
        public static string TranslationMemoriesControl_AllLanguagePairsNotSupported {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_AllLanguagePairsNotSupported", resourceCulture);
            }
        }

        /// <summary>
        /// Four keys start with TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM. Three use
        /// the singular TM (GenericTooltip, SelectAndUpgrade and UpgradeNow) and one uses TMs
        /// (SelectAndUpgrade), so the singular and plural SelectAndUpgrade texts are separate
        /// entries.
        /// </summary>
        public static string TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_GenericTooltip {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_GenericTooltip", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_SelectAndUpgrade {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_SelectAndUpgrade", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_UpgradeNow {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_AnUpgradeIsAvailableForYourTM_UpgradeNow", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_AnUpgradeIsAvailableForYourTMs_SelectAndUpgrade {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_AnUpgradeIsAvailableForYourTMs_SelectAndUpgrade", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_CannotAddProjectTm {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_CannotAddProjectTm", resourceCulture);
            }
        }

        /// <summary>
        /// There are eight _HeaderCaption keys in this group: Concordance, Enabled, LanguagePair,
        /// Languages, Lookup, Name, Penalty and Update. LanguagePair and Languages are distinct
        /// keys, so one cannot stand in for the other.
        /// </summary>
        public static string TranslationMemoriesControl_ConcordanceHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_ConcordanceHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_CopyTranslationProvidersFromAllLanguagePairs {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_CopyTranslationProvidersFromAllLanguagePairs", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_EditButtonToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_EditButtonToolTip", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_EnabledHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_EnabledHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_ExportButtonToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_ExportButtonToolTip", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_FeatureNotAvailableForStarterPackageProjects", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_FromAllLanguagePairs {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_FromAllLanguagePairs", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_ImportButtonToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_ImportButtonToolTip", resourceCulture);
            }
        }

        /// <summary>
        /// InvalidLanguagePair_Project and InvalidLanguagePair_ProjectTemplate are looked up
        /// separately. A caller must read the property that matches its own case, because nothing
        /// here tells the two apart.
        /// </summary>
        public static string TranslationMemoriesControl_InvalidLanguagePair_Project {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_InvalidLanguagePair_Project", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_InvalidLanguagePair_ProjectTemplate {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_InvalidLanguagePair_ProjectTemplate", resourceCulture);
            }
        }

        /// <summary>
        /// InvalidSourceLanguage and InvalidTargetLanguage are two separate entries. The getter
        /// returns the text only and does not test any language.
        /// </summary>
        public static string TranslationMemoriesControl_InvalidSourceLanguage {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_InvalidSourceLanguage", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_InvalidTargetLanguage {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_InvalidTargetLanguage", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_InvalidTranslatedMemoryLanguagePair {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_InvalidTranslatedMemoryLanguagePair", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_LanguagePairHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_LanguagePairHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_LanguagePairNotSupported {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_LanguagePairNotSupported", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_LanguagesHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_LanguagesHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_LookupHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_LookupHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_MaintainRequired {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_MaintainRequired", resourceCulture);
            }
        }

        /// <summary>
        /// MainTMNotUpdated and UpdateMainTMQuestion, further down, share no logic. Each is a
        /// lookup on its own key, and any sequence in which they are shown lies with the caller.
        /// </summary>
        public static string TranslationMemoriesControl_MainTMNotUpdated {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_MainTMNotUpdated", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_NameHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_NameHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_NotAvailable {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_NotAvailable", resourceCulture);
            }
        }

        /// <summary>
        /// NoTranslationProvidersSpecified has a _Label key and a _ToolTip key, each with its own
        /// entry. Changing the label text leaves the tooltip text as it was.
        /// </summary>
        public static string TranslationMemoriesControl_NoTranslationProvidersSpecified_Label {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_NoTranslationProvidersSpecified_Label", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_NoTranslationProvidersSpecified_ToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_NoTranslationProvidersSpecified_ToolTip", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_NotUpdatePermission {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_NotUpdatePermission", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_PenaltyHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_PenaltyHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_RemoveTranslationMemory {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_RemoveTranslationMemory", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_TmOrTpAlreadyAdded {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_TmOrTpAlreadyAdded", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_TmWillBeRemoved {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_TmWillBeRemoved", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_ToEditTranslationMemories {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_ToEditTranslationMemories", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_TranslationMemoryWillNotBeUsedForLanguagePairs {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_TranslationMemoryWillNotBeUsedForLanguagePairs", resourceCulture);
            }
        }

        /// <summary>
        /// UnknownTP and UnknownTPMessage are distinct keys, so reading one does not bring back the
        /// other's text.
        /// </summary>
        public static string TranslationMemoriesControl_UnknownTP {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_UnknownTP", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_UnknownTPMessage {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_UnknownTPMessage", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_UpdateHeaderCaption {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_UpdateHeaderCaption", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_UpdateMainTMQuestion {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_UpdateMainTMQuestion", resourceCulture);
            }
        }

        public static string TranslationMemoriesControl_UpgradeTranslationMemory {
            get {
                return ResourceManager.GetString("TranslationMemoriesControl_UpgradeTranslationMemory", resourceCulture);
            }
        }

        /// <summary>
        /// TranslationMemory_AccessDenied is a text lookup only. The getter checks no permission.
        /// </summary>
        public static string TranslationMemory_AccessDenied {
            get {
                return ResourceManager.GetString("TranslationMemory_AccessDenied", resourceCulture);
            }
        }

        public static string TranslationMemoryCascadeDialog_AddingTm {
            get {
                return ResourceManager.GetString("TranslationMemoryCascadeDialog_AddingTm", resourceCulture);
            }
        }

        /// <summary>
        /// Five keys here use the prefix TranslationMemoryChangeCommitter_, and one uses
        /// TranslationMemoryChangerCommitter_. A search by the first prefix alone would miss that
        /// sixth key.
        /// </summary>
        public static string TranslationMemoryChangeCommitter_DeletedTuCountNotMatchExpected {
            get {
                return ResourceManager.GetString("TranslationMemoryChangeCommitter_DeletedTuCountNotMatchExpected", resourceCulture);
            }
        }

        public static string TranslationMemoryChangeCommitter_ErrorsWhenCommittingEdits {
            get {
                return ResourceManager.GetString("TranslationMemoryChangeCommitter_ErrorsWhenCommittingEdits", resourceCulture);
            }
        }

        public static string TranslationMemoryChangeCommitter_NoTuId {
            get {
                return ResourceManager.GetString("TranslationMemoryChangeCommitter_NoTuId", resourceCulture);
            }
        }

        public static string TranslationMemoryChangeCommitter_TranslationMemoryDoesNotSupportUpdate {
            get {
                return ResourceManager.GetString("TranslationMemoryChangeCommitter_TranslationMemoryDoesNotSupportUpdate", resourceCulture);
            }
        }

        /// <summary>
        /// TuAndErrorCode is returned as stored. No unit or error code goes into this getter, so
        /// any values have to be added to the text by the caller.
        /// </summary>
        public static string TranslationMemoryChangeCommitter_TuAndErrorCode {
            get {
                return ResourceManager.GetString("TranslationMemoryChangeCommitter_TuAndErrorCode", resourceCulture);
            }
        }

        public static string TranslationMemoryChangerCommitter_TranslationMemoryIsReadOnly {
            get {
                return ResourceManager.GetString("TranslationMemoryChangerCommitter_TranslationMemoryIsReadOnly", resourceCulture);
            }
        }

        /// <summary>
        /// There are five TranslationMemoryFileAccessMode_ keys: Administrator, Maintenance, None,
        /// ReadOnly and ReadWrite. No access-mode value is mapped to a key in this code; the caller
        /// picks the property that matches.
        /// </summary>
        public static string TranslationMemoryFileAccessMode_Administrator {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_Administrator", resourceCulture);
            }
        }

        public static string TranslationMemoryFileAccessMode_Maintenance {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_Maintenance", resourceCulture);
            }
        }

        public static string TranslationMemoryFileAccessMode_None {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_None", resourceCulture);
            }
        }

        public static string TranslationMemoryFileAccessMode_ReadOnly {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_ReadOnly", resourceCulture);
            }
        }

        public static string TranslationMemoryFileAccessMode_ReadWrite {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_ReadWrite", resourceCulture);
            }
        }

        public static string TranslationMemoryLoadJobRequest_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryLoadJobRequest_Name", resourceCulture);
            }
        }

        /// <summary>
        /// The two TranslationMemoryLocationWizardPage_ keys are looked up separately, and neither
        /// getter inspects a path or a size.
        /// </summary>
        public static string TranslationMemoryLocationWizardPage_FilePathLabelText {
            get {
                return ResourceManager.GetString("TranslationMemoryLocationWizardPage_FilePathLabelText", resourceCulture);
            }
        }

        public static string TranslationMemoryLocationWizardPage_LargeTranslationMemory {
            get {
                return ResourceManager.GetString("TranslationMemoryLocationWizardPage_LargeTranslationMemory", resourceCulture);
            }
        }

        /// <summary>
        /// TranslationMemoryMigrationIsUnavailable and its _caption key are separate entries. The
        /// caption key ends in a lowercase suffix, and the literal must match that spelling for the
        /// entry to be found.
        /// </summary>
        public static string TranslationMemoryMigrationIsUnavailable {
            get {
                return ResourceManager.GetString("TranslationMemoryMigrationIsUnavailable", resourceCulture);
            }
        }

        public static string TranslationMemoryMigrationIsUnavailable_caption {
            get {
                return ResourceManager.GetString("TranslationMemoryMigrationIsUnavailable_caption", resourceCulture);
            }
        }

        /// <summary>
        /// Six TranslationMemoryPasswordDialog_ keys follow, including PasswordLabel_Optional and
        /// PasswordLabel_Required. Which label is read is up to the caller, because the getter sees
        /// no password and no setting.
        /// </summary>
        public static string TranslationMemoryPasswordDialog_InvalidPassword {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_InvalidPassword", resourceCulture);
            }
        }

        public static string TranslationMemoryPasswordDialog_Message {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_Message", resourceCulture);
            }
        }

        public static string TranslationMemoryPasswordDialog_PasswordInvalidForPermission {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_PasswordInvalidForPermission", resourceCulture);
            }
        }

        public static string TranslationMemoryPasswordDialog_PasswordLabel_Optional {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_PasswordLabel_Optional", resourceCulture);
            }
        }

        public static string TranslationMemoryPasswordDialog_PasswordLabel_Required {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_PasswordLabel_Required", resourceCulture);
            }
        }

        public static string TranslationMemoryPasswordDialog_SpecifyPassword {
            get {
                return ResourceManager.GetString("TranslationMemoryPasswordDialog_SpecifyPassword", resourceCulture);
            }
        }

        /// <summary>
        /// The permission-warning key here and the TranslationProvider_Error key that follows are
        /// independent lookups. Neither getter checks any permission.
        /// </summary>
        public static string TranslationMemoryPermissionWarning_InsufficientPermissionForTMUpgrade {
            get {
                return ResourceManager.GetString("TranslationMemoryPermissionWarning_InsufficientPermissionForTMUpgrade", resourceCulture);
            }
        }

        public static string TranslationProvider_Error_InsufficientPermissionsToPerformAction {
            get {
                return ResourceManager.GetString("TranslationProvider_Error_InsufficientPermissionsToPerformAction", resourceCulture);
            }
        }

        /// <summary>
        /// TranslationProvider_FailedToLocate and TranslationProvider_None are plain lookups. No
        /// provider is passed in or looked for.
        /// </summary>
        public static string TranslationProvider_FailedToLocate {
            get {
                return ResourceManager.GetString("TranslationProvider_FailedToLocate", resourceCulture);
            }
        }

        public static string TranslationProvider_None {
            get {
                return ResourceManager.GetString("TranslationProvider_None", resourceCulture);
            }
        }

        /// <summary>
        /// Four TranslationProviderServerNodeHierarchy_Folder_ keys follow: FieldGroupTemplates,
        /// LanguageResourceTemplates, ProjectTms and TranslationMemories. Each folder name comes
        /// from its own entry.
        /// </summary>
        public static string TranslationProviderServerNodeHierarchy_Folder_FieldGroupTemplates {
            get {
                return ResourceManager.GetString("TranslationProviderServerNodeHierarchy_Folder_FieldGroupTemplates", resourceCulture);
            }
        }

        public static string TranslationProviderServerNodeHierarchy_Folder_LanguageResourceTemplates {
            get {
                return ResourceManager.GetString("TranslationProviderServerNodeHierarchy_Folder_LanguageResourceTemplates", resourceCulture);
            }
        }

        public static string TranslationProviderServerNodeHierarchy_Folder_ProjectTms {
            get {
                return ResourceManager.GetString("TranslationProviderServerNodeHierarchy_Folder_ProjectTms", resourceCulture);
            }
        }

        public static string TranslationProviderServerNodeHierarchy_Folder_TranslationMemories {
            get {
                return ResourceManager.GetString("TranslationProviderServerNodeHierarchy_Folder_TranslationMemories", resourceCulture);
            }
        }

        /// <summary>
        /// There are three TranslationUnitEditStatusColumn_ keys (Deleted, Edited and TuInvalid)
        /// and one TranslationUnitNumberColumn_ key. The getters map no edit state to a key; the
        /// caller does that.
        /// </summary>
        public static string TranslationUnitEditStatusColumn_Deleted {
            get {
                return ResourceManager.GetString("TranslationUnitEditStatusColumn_Deleted", resourceCulture);
            }
        }

        public static string TranslationUnitEditStatusColumn_Edited {
            get {
                return ResourceManager.GetString("TranslationUnitEditStatusColumn_Edited", resourceCulture);
            }
        }

        public static string TranslationUnitEditStatusColumn_TuInvalid {
            get {
                return ResourceManager.GetString("TranslationUnitEditStatusColumn_TuInvalid", resourceCulture);
            }
        }

        public static string TranslationUnitNumberColumn_TuId {
            get {
                return ResourceManager.GetString("TranslationUnitNumberColumn_TuId", resourceCulture);
            }
        }

        /// <summary>
        /// The text is returned only. The getter does not try to create a name or look at any
        /// directory.
        /// </summary>
        public static string UnableGenerateUniqueNameInCurrentDirectory {
            get {
                return ResourceManager.GetString("UnableGenerateUniqueNameInCurrentDirectory", resourceCulture);
            }
        }

        /// <summary>
        /// UnauthorizedFileAccess_Details and UnauthorizedFileAccess_Title are separate entries, so
        /// a caller that shows both makes two lookups.
        /// </summary>
        public static string UnauthorizedFileAccess_Details {
            get {
                return ResourceManager.GetString("UnauthorizedFileAccess_Details", resourceCulture);
            }
        }

        public static string UnauthorizedFileAccess_Title {
            get {
                return ResourceManager.GetString("UnauthorizedFileAccess_Title", resourceCulture);
            }
        }

        /// <summary>
        /// UndoAction_Description and UndoAction_Name are independent keys. Editing the name entry
        /// leaves the description entry unchanged.
        /// </summary>
        public static string UndoAction_Description {
            get {
                return ResourceManager.GetString("UndoAction_Description", resourceCulture);
            }
        }

        public static string UndoAction_Name {
            get {
                return ResourceManager.GetString("UndoAction_Name", resourceCulture);
            }
        }

        /// <summary>
        /// UndoBufferPopupControl_ has four keys: Redo or Undo, each in a OneOperation and an
        /// XOperations form. The getter does not choose by count, so a caller with one operation
        /// and a caller with several must each read the fitting property.
        /// </summary>
        public static string UndoBufferPopupControl_RedoOneOperation {
            get {
                return ResourceManager.GetString("UndoBufferPopupControl_RedoOneOperation", resourceCulture);
            }
        }

        public static string UndoBufferPopupControl_RedoXOperations {
            get {
                return ResourceManager.GetString("UndoBufferPopupControl_RedoXOperations", resourceCulture);
            }
        }

        public static string UndoBufferPopupControl_UndoOneOperation {
            get {
                return ResourceManager.GetString("UndoBufferPopupControl_UndoOneOperation", resourceCulture);
            }
        }

        public static string UndoBufferPopupControl_UndoXOperations {
            get {
                return ResourceManager.GetString("UndoBufferPopupControl_UndoXOperations", resourceCulture);
            }
        }

        /// <summary>
        /// UnexpectedTaskStatus is a separate key from the eleven TaskStatus_ keys above. It is
        /// returned as stored, with no status value put into it.
        /// </summary>
        public static string UnexpectedTaskStatus {
            get {
                return ResourceManager.GetString("UnexpectedTaskStatus", resourceCulture);
            }
        }

        /// <summary>
        /// The key Unknown is short and general, and any code that reads this property gets the
        /// same entry for the current culture.
        /// </summary>
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }

        /// <summary>
        /// UpdatedFromExternalReview_ and UpdateFromExternalReview_ are different prefixes in this
        /// set. Each literal must keep its own form, or the lookup misses its entry.
        /// </summary>
        public static string UpdatedFromExternalReview_OpenBilingualReviewFiles {
            get {
                return ResourceManager.GetString("UpdatedFromExternalReview_OpenBilingualReviewFiles", resourceCulture);
            }
        }

        public static string UpdateFileJobRequest_Name {
            get {
                return ResourceManager.GetString("UpdateFileJobRequest_Name", resourceCulture);
            }
        }

        public static string UpdateFromExternalReview_AddFile_InvalidTargetReviewFile {
            get {
                return ResourceManager.GetString("UpdateFromExternalReview_AddFile_InvalidTargetReviewFile", resourceCulture);
            }
        }

        /// <summary>
        /// NoMatchingReviewDocs and NoReviewDocuments are distinct keys. The getters do not search
        /// any folder; they return only the text for whichever key is read.
        /// </summary>
        public static string UpdateFromExternalReview_AddFilesFromFolder_NoMatchingReviewDocs {
            get {
                return ResourceManager.GetString("UpdateFromExternalReview_AddFilesFromFolder_NoMatchingReviewDocs", resourceCulture);
            }
        }

        public static string UpdateFromExternalReview_AddFilesFromFolder_NoReviewDocuments {
            get {
                return ResourceManager.GetString("UpdateFromExternalReview_AddFilesFromFolder_NoReviewDocuments", resourceCulture);
            }
        }

        public static string ViewMenu_OtherWindows_Name {
            get {
                return ResourceManager.GetString("ViewMenu_OtherWindows_Name", resourceCulture);
            }
        }

        /// <summary>
        /// WeMadeNReplacements and WeMadeOneReplacement are separate entries. For example, a caller
        /// reporting three replacements and one reporting a single replacement have to read
        /// different properties, since no count reaches these getters.
        /// </summary>
        public static string WeMadeNReplacements {
            get {
                return ResourceManager.GetString("WeMadeNReplacements", resourceCulture);
            }
        }

        public static string WeMadeOneReplacement {
            get {
                return ResourceManager.GetString("WeMadeOneReplacement", resourceCulture);
            }
        }

        /// <summary>
        /// Wizard_TmAutomation_ViewLogFile is a plain lookup. The getter opens no log file and
        /// checks no path.
        /// </summary>
        public static string Wizard_TmAutomation_ViewLogFile {
            get {
                return ResourceManager.GetString("Wizard_TmAutomation_ViewLogFile", resourceCulture);
            }
        }

        /// <summary>
        /// WizardControl_AlignmentNotRequired and WizardControl_AlignmentRequired are two separate
        /// keys. The caller decides which one applies, and each getter simply fetches its own entry
        /// with resourceCulture.
        /// </summary>
        public static string WizardControl_AlignmentNotRequired {
            get {
                return ResourceManager.GetString("WizardControl_AlignmentNotRequired", resourceCulture);
            }
        }

        /// <summary>
        /// This last getter follows the same rule as every other one here: a missing entry is
        /// passed through as GetString returns it, and the text is fetched again on each read.
        /// </summary>
        public static string WizardControl_AlignmentRequired {
            get {
                return ResourceManager.GetString("WizardControl_AlignmentRequired", resourceCulture);
            }
        }
    }
}
