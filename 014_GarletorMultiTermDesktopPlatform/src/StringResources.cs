 /*
  * Serves a fixed set of localized interface and error strings as static read-only properties,
  * each fetched by name from the string table embedded in this assembly. All properties go through
  * one lazily built ResourceManager and one shared culture field: the first property read creates
  * the manager, and every later read reuses it. Each getter passes its own name as the key,
  * together with the culture held in Culture. Setting Culture once therefore redirects every later
  * lookup in the process. Leaving it null lets each read follow the calling thread's current UI
  * culture. Apart from the manager itself, no string is cached here, so a property read after
  * Culture changes returns text in the new language.
  */
 namespace Garletor.MultiTerm.Desktop.Platform {
     
     
     /// <summary>
     /// A class with only static members: its state lives in two static fields, so every caller in
     /// the assembly shares one manager and one culture choice. DebuggerNonUserCode marks these
     /// getters as non-user code. A debugger set to skip such code steps over a property read and
     /// stays in the caller rather than entering the lookup. Because the class and its members are
     /// internal, the properties are reachable only from inside this assembly's access boundary.
     /// </summary>
     [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
     [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
     [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
     internal class StringResources {
         
         /// <summary>
         /// Holds the single ResourceManager once it is built. It stays null until the first read
         /// of ResourceManager, and nothing in this class ever resets it. The base name and
         /// assembly used to build it therefore stay fixed for the rest of the process.
         /// </summary>
         private static global::System.Resources.ResourceManager resourceMan;
         
         /// <summary>
         /// Culture passed to every GetString call. It starts as null, which ResourceManager treats
         /// as the calling thread's CurrentUICulture. While it is null, two threads with different
         /// UI cultures can get different text from the same property. Once it is set, the same
         /// value applies to every thread.
         /// </summary>
         private static global::System.Globalization.CultureInfo resourceCulture;
         
         /// <summary>
         /// Every member is static, so an instance would carry no state of its own. The attribute
         /// keeps the analyzer rule about uncalled code from flagging this constructor.
         /// </summary>
         [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
         internal StringResources() {
         }
         
         /// <summary>
         /// Returns the shared manager that every string property reads through, building it on
         /// first use. EditorBrowsable(Advanced) hides it from default code-completion lists but
         /// does not restrict access. Code that needs a resource not exposed as a property, or a
         /// resource that is not a string, can call this manager directly.
         /// </summary>
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Resources.ResourceManager ResourceManager {
             get {
                 // ReferenceEquals skips any overloaded equality operator and only tests whether
                 // the field is still unset. No lock is taken. If two threads make their first
                 // read at the same time, each may build a manager, and the last assignment is the
                 // one kept. Both are built from the same base name and assembly, so either one
                 // returns the same strings.
                 if (object.ReferenceEquals(resourceMan, null)) {
                     // The first argument is the manifest base name. The manager looks for that
                     // name plus the .resources suffix in this class's assembly for the neutral
                     // text, and in satellite assemblies beside it for other cultures. The string
                     // must match the embedded resource name exactly. If the namespace or the
                     // resource file is renamed without updating it, construction still succeeds,
                     // but the first GetString call throws MissingManifestResourceException
                     // instead of returning null.
                     global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.MultiTerm.Desktop.Platform.StringResources", typeof(StringResources).Assembly);
                     // The manager is built into a local and stored only after construction
                     // finishes, so the field never points at a half-built object. If the
                     // constructor threw, the field would stay null and the next read would try
                     // again.
                     resourceMan = temp;
                 }
                 // Every call after the first returns the stored manager, so locating the embedded
                 // resource happens once per process rather than once per string.
                 return resourceMan;
             }
         }
         
         /// <summary>
         /// Overrides the culture used for every lookup made through this class. It changes only
         /// these properties, not the thread's CurrentUICulture, and because the field is static
         /// the change is seen by all threads at once. Assigning null brings back per-thread
         /// behaviour.
         /// </summary>
         [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
         internal static global::System.Globalization.CultureInfo Culture {
             get {
                 // A null result does not mean lookups fail. It only means they follow the reading
                 // thread's UI culture.
                 return resourceCulture;
             }
             set {
                 // The setter does no validation and does not touch the manager. The new value
                 // takes effect on the next property read, and any strings a caller already holds
                 // keep the language they were read in.
                 resourceCulture = value;
             }
         }
         
         /// <summary>
         /// Every string property has this shape: it calls GetString with its own name as the key
         /// and the current value of resourceCulture. For a culture such as de-CH, the manager
         /// tries de-CH, then de, then the neutral resources in the main assembly, and returns the
         /// first match. If no level holds the key, the result is null rather than an exception.
         /// Lookups are case-sensitive, because the manager's IgnoreCase is left at its default of
         /// false.
         /// </summary>
         internal static string AbstractDockingView_DefaultSelectTitle {
             get {
                 // resourceCulture is read from the field at the moment of each call, not captured
                 // when the class loads, so this getter always uses whatever culture was assigned
                 // most recently.
                 return ResourceManager.GetString("AbstractDockingView_DefaultSelectTitle", resourceCulture);
             }
         }
         
         /// <summary>
         /// The Action* keys below are looked up independently of one another. A culture's table
         /// may supply some of them while the rest fall back to the neutral text. After first use,
         /// the manager keeps the loaded resource set for each culture, so repeated reads do not
         /// reload anything.
         /// </summary>
         internal static string ActionCantBeRegisteredBecauseIdIsRegistered {
             get {
                 return ResourceManager.GetString("ActionCantBeRegisteredBecauseIdIsRegistered", resourceCulture);
             }
         }
         
         internal static string ActionNotActionWithPopUp {
             get {
                 return ResourceManager.GetString("ActionNotActionWithPopUp", resourceCulture);
             }
         }
         
         internal static string ActionNotRegisteredDynamicAction {
             get {
                 return ResourceManager.GetString("ActionNotRegisteredDynamicAction", resourceCulture);
             }
         }
         
         internal static string ActionNotRetargetable {
             get {
                 return ResourceManager.GetString("ActionNotRetargetable", resourceCulture);
             }
         }
         
         internal static string ActionsRibbonGroup {
             get {
                 return ResourceManager.GetString("ActionsRibbonGroup", resourceCulture);
             }
         }
         
         internal static string ActionWithIdNotEnabled {
             get {
                 return ResourceManager.GetString("ActionWithIdNotEnabled", resourceCulture);
             }
         }
         
         /// <summary>
         /// Key tips such as this one are read as ordinary strings like any other entry. The
         /// property imposes no length or character rule on the value, so whatever a table holds
         /// under the key is returned unchanged.
         /// </summary>
         internal static string AddinsRibbon_KeyTip {
             get {
                 return ResourceManager.GetString("AddinsRibbon_KeyTip", resourceCulture);
             }
         }
         
         /// <summary>
         /// Each scheme name and its _Description are two separate keys. Fallback runs per key, so
         /// a satellite table that translates only the name leaves the description in neutral text.
         /// Keeping both entries together in each culture's table keeps the pair in one language.
         /// </summary>
         internal static string ApplicationColorScheme_Office2013DarkGray {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013DarkGray", resourceCulture);
             }
         }
         
         internal static string ApplicationColorScheme_Office2013DarkGray_Description {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013DarkGray_Description", resourceCulture);
             }
         }
         
         internal static string ApplicationColorScheme_Office2013LightGray {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013LightGray", resourceCulture);
             }
         }
         
         internal static string ApplicationColorScheme_Office2013LightGray_Description {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013LightGray_Description", resourceCulture);
             }
         }
         
         internal static string ApplicationColorScheme_Office2013White {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013White", resourceCulture);
             }
         }
         
         internal static string ApplicationColorScheme_Office2013White_Description {
             get {
                 return ResourceManager.GetString("ApplicationColorScheme_Office2013White_Description", resourceCulture);
             }
         }
         
         /// <summary>
         /// Returned exactly as stored. Nothing here checks the text for characters that are not
         /// allowed in file names, so whatever a table places under this key reaches callers as it
         /// is.
         /// </summary>
         internal static string BackupFilename {
             get {
                 return ResourceManager.GetString("BackupFilename", resourceCulture);
             }
         }
         
         /// <summary>
         /// The ButtonPanel_* getters fetch their value on every call. A control that captures the
         /// text once keeps it even if Culture changes later. Reading the property again is the
         /// only way to pick up the new language.
         /// </summary>
         internal static string ButtonPanel_CancelButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_CancelButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_HelpButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_HelpButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_IgnoreAllButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_IgnoreAllButton", resourceCulture);
             }
         }
         
         /// <summary>
         /// Keys that differ only by an inserted word, such as ButtonPanel_NoButton and
         /// ButtonPanel_NoToAllButton, never stand in for each other. The manager does no prefix or
         /// partial matching, so each label needs its full key in the table.
         /// </summary>
         internal static string ButtonPanel_NoButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_NoButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_NoToAllButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_NoToAllButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_OkButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_OkButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_YesButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_YesButton", resourceCulture);
             }
         }
         
         internal static string ButtonPanel_YesToAllButton {
             get {
                 return ResourceManager.GetString("ButtonPanel_YesToAllButton", resourceCulture);
             }
         }
         
         internal static string Category_Window {
             get {
                 return ResourceManager.GetString("Category_Window", resourceCulture);
             }
         }
         
         /// <summary>
         /// The CommandLine_* strings come from the same lookup as the interface text. Their
         /// language follows Culture or, while that is null, the UI culture of whichever thread
         /// reads them.
         /// </summary>
         internal static string CommandLine_Aliases {
             get {
                 return ResourceManager.GetString("CommandLine_Aliases", resourceCulture);
             }
         }
         
         internal static string CommandLine_Arguments {
             get {
                 return ResourceManager.GetString("CommandLine_Arguments", resourceCulture);
             }
         }
         
         internal static string CommandLine_ArgumentUsage {
             get {
                 return ResourceManager.GetString("CommandLine_ArgumentUsage", resourceCulture);
             }
         }
         
         internal static string CommandLine_Description {
             get {
                 return ResourceManager.GetString("CommandLine_Description", resourceCulture);
             }
         }
         
         /// <summary>
         /// The manager is only constructed, not loaded, before the first GetString call. A problem
         /// locating the neutral resources therefore surfaces on whichever property is read first,
         /// possibly this one, as MissingManifestResourceException rather than as a null value.
         /// </summary>
         internal static string CommandLine_ErrorProcessingArguments {
             get {
                 return ResourceManager.GetString("CommandLine_ErrorProcessingArguments", resourceCulture);
             }
         }
         
         internal static string CommandLine_StartupModeDefinition {
             get {
                 return ResourceManager.GetString("CommandLine_StartupModeDefinition", resourceCulture);
             }
         }
         
         internal static string CommandLine_StartupModeInvalid {
             get {
                 return ResourceManager.GetString("CommandLine_StartupModeInvalid", resourceCulture);
             }
         }
         
         internal static string CommandLine_Task {
             get {
                 return ResourceManager.GetString("CommandLine_Task", resourceCulture);
             }
         }
         
         internal static string CommandLine_UsageString {
             get {
                 return ResourceManager.GetString("CommandLine_UsageString", resourceCulture);
             }
         }
         
         /// <summary>
         /// The order of properties in this class has no effect on lookup. Each key is matched by
         /// its exact string, so properties can be added, moved or removed without changing the
         /// text returned by the others.
         /// </summary>
         internal static string ConfigurationRibbonGroup {
             get {
                 return ResourceManager.GetString("ConfigurationRibbonGroup", resourceCulture);
             }
         }
         
         /// <summary>
         /// DefaultUserProfile_Name and DefaultUserProfile_Description are different keys from
         /// UserProfile_Default_Name and UserProfile_Default_Description further down. Each pair is
         /// resolved separately, so editing one pair's text in a table leaves the other unchanged.
         /// </summary>
         internal static string DefaultUserProfile_Description {
             get {
                 return ResourceManager.GetString("DefaultUserProfile_Description", resourceCulture);
             }
         }
         
         internal static string DefaultUserProfile_Name {
             get {
                 return ResourceManager.GetString("DefaultUserProfile_Name", resourceCulture);
             }
         }
         
         /// <summary>
         /// The _Confirmation, _Text and _ToolTip keys share a prefix only by naming. The manager
         /// has no notion of grouping, so each suffixed key is a complete, separate entry that must
         /// exist in the table with exactly this spelling.
         /// </summary>
         internal static string DockingViewResetViewPartLayoutAction_Confirmation {
             get {
                 return ResourceManager.GetString("DockingViewResetViewPartLayoutAction_Confirmation", resourceCulture);
             }
         }
         
         internal static string DockingViewResetViewPartLayoutAction_Text {
             get {
                 return ResourceManager.GetString("DockingViewResetViewPartLayoutAction_Text", resourceCulture);
             }
         }
         
         internal static string DockingViewResetViewPartLayoutAction_ToolTip {
             get {
                 return ResourceManager.GetString("DockingViewResetViewPartLayoutAction_ToolTip", resourceCulture);
             }
         }
         
         internal static string DocumentationRibbonGroup {
             get {
                 return ResourceManager.GetString("DocumentationRibbonGroup", resourceCulture);
             }
         }
         
         /// <summary>
         /// Like every getter here, this one returns null when neither the chosen culture, nor any
         /// of its parents, nor the neutral table holds the key. A missing entry appears as a null
         /// at the caller, not as a failure inside this class.
         /// </summary>
         internal static string DownloadAndInstallCommand_DownloadingCaption {
             get {
                 return ResourceManager.GetString("DownloadAndInstallCommand_DownloadingCaption", resourceCulture);
             }
         }
         
         internal static string DownloadUpdateNotificationAction_ActionText {
             get {
                 return ResourceManager.GetString("DownloadUpdateNotificationAction_ActionText", resourceCulture);
             }
         }
         
         internal static string ExistingUpdateInstanceWarning {
             get {
                 return ResourceManager.GetString("ExistingUpdateInstanceWarning", resourceCulture);
             }
         }
         
         internal static string ExitRibbonGroup {
             get {
                 return ResourceManager.GetString("ExitRibbonGroup", resourceCulture);
             }
         }
         
         /// <summary>
         /// GetString throws InvalidOperationException if the entry under a key is not a string,
         /// for example if it were replaced by an image in the table. Every property in this class
         /// relies on its entry being text.
         /// </summary>
         internal static string FeatureNotAvailable_PleaseUpgradeLicense {
             get {
                 return ResourceManager.GetString("FeatureNotAvailable_PleaseUpgradeLicense", resourceCulture);
             }
         }
         
         /// <summary>
         /// General_SettingsPage and GeneralSettings_Name are unrelated keys despite the similar
         /// wording. The manager matches the whole string, including the position of the
         /// underscore, so each needs its own entry.
         /// </summary>
         internal static string General_SettingsPage {
             get {
                 return ResourceManager.GetString("General_SettingsPage", resourceCulture);
             }
         }
         
         internal static string GeneralSettings_Name {
             get {
                 return ResourceManager.GetString("GeneralSettings_Name", resourceCulture);
             }
         }
         
         /// <summary>
         /// These service-context messages use the same manager and culture as interface captions.
         /// While Culture is null, text produced on a background thread follows that thread's UI
         /// culture, which can differ from the culture of the thread that displays it.
         /// </summary>
         internal static string GlobalServiceContext_ServiceFactoryNotAvailable {
             get {
                 return ResourceManager.GetString("GlobalServiceContext_ServiceFactoryNotAvailable", resourceCulture);
             }
         }
         
         internal static string GlobalServiceContext_ServiceNotAvailable {
             get {
                 return ResourceManager.GetString("GlobalServiceContext_ServiceNotAvailable", resourceCulture);
             }
         }
         
         internal static string GlobalServiceContext_ServiceTypeInvalid {
             get {
                 return ResourceManager.GetString("GlobalServiceContext_ServiceTypeInvalid", resourceCulture);
             }
         }
         
         internal static string HelpAboutAction_ToolTip {
             get {
                 return ResourceManager.GetString("HelpAboutAction_ToolTip", resourceCulture);
             }
         }
         
         internal static string HelpActionsRibbonGroup {
             get {
                 return ResourceManager.GetString("HelpActionsRibbonGroup", resourceCulture);
             }
         }
         
         internal static string HelpMenu {
             get {
                 return ResourceManager.GetString("HelpMenu", resourceCulture);
             }
         }
         
         internal static string HelpMenu_AboutApplicationX {
             get {
                 return ResourceManager.GetString("HelpMenu_AboutApplicationX", resourceCulture);
             }
         }
         
         /// <summary>
         /// Each help-menu entry is split across a caption key, a _Shortcut key and, for some, a
         /// _Url key. Not every caption has a _Url partner: the OnTheWeb entry has only a caption
         /// and a shortcut. Callers cannot assume every entry has the same set of suffixes.
         /// </summary>
         internal static string HelpMenu_DrarovexHomePage {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexHomePage", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexHomePage_Shortcut {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexHomePage_Shortcut", resourceCulture);
             }
         }
         
         /// <summary>
         /// The address comes back as plain text from the table. It can differ per culture if a
         /// satellite table supplies its own value, and nothing here parses or checks it.
         /// </summary>
         internal static string HelpMenu_DrarovexHomePage_Url {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexHomePage_Url", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexOnTheWeb {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexOnTheWeb", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexOnTheWeb_Shortcut {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexOnTheWeb_Shortcut", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexSupportCentre {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexSupportCentre", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexSupportCentre_Shortcut {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexSupportCentre_Shortcut", resourceCulture);
             }
         }
         
         internal static string HelpMenu_DrarovexSupportCentre_Url {
             get {
                 return ResourceManager.GetString("HelpMenu_DrarovexSupportCentre_Url", resourceCulture);
             }
         }
         
         internal static string HelpMenu_TranslationZone {
             get {
                 return ResourceManager.GetString("HelpMenu_TranslationZone", resourceCulture);
             }
         }
         
         internal static string HelpMenu_TranslationZone_Shortcut {
             get {
                 return ResourceManager.GetString("HelpMenu_TranslationZone_Shortcut", resourceCulture);
             }
         }
         
         internal static string HelpMenu_TranslationZone_Url {
             get {
                 return ResourceManager.GetString("HelpMenu_TranslationZone_Url", resourceCulture);
             }
         }
         
         internal static string HelpRibbon {
             get {
                 return ResourceManager.GetString("HelpRibbon", resourceCulture);
             }
         }
         
         internal static string HelpRibbon_KeyTip {
             get {
                 return ResourceManager.GetString("HelpRibbon_KeyTip", resourceCulture);
             }
         }
         
         internal static string HelpTopicsGroup {
             get {
                 return ResourceManager.GetString("HelpTopicsGroup", resourceCulture);
             }
         }
         
         internal static string InformationRibbonGroup {
             get {
                 return ResourceManager.GetString("InformationRibbonGroup", resourceCulture);
             }
         }
         
         internal static string InstallUpdateNotificationAction_ActionText {
             get {
                 return ResourceManager.GetString("InstallUpdateNotificationAction_ActionText", resourceCulture);
             }
         }
         
         internal static string Job_JobCannotBeCancelled {
             get {
                 return ResourceManager.GetString("Job_JobCannotBeCancelled", resourceCulture);
             }
         }
         
         internal static string KeyboardShortCutGeneralSettings_Description {
             get {
                 return ResourceManager.GetString("KeyboardShortCutGeneralSettings_Description", resourceCulture);
             }
         }
         
         internal static string KeyboardShortCutGeneralSettings_Name {
             get {
                 return ResourceManager.GetString("KeyboardShortCutGeneralSettings_Name", resourceCulture);
             }
         }
         
         internal static string KeyboardShortcutSettingsPageControl_ActionHeaderCaption {
             get {
                 return ResourceManager.GetString("KeyboardShortcutSettingsPageControl_ActionHeaderCaption", resourceCulture);
             }
         }
         
         internal static string KeyboardShortcutSettingsPageControl_RowValidationError {
             get {
                 return ResourceManager.GetString("KeyboardShortcutSettingsPageControl_RowValidationError", resourceCulture);
             }
         }
         
         internal static string KeyboardShortcutSettingsPageControl_ShortcutHeaderCaption {
             get {
                 return ResourceManager.GetString("KeyboardShortcutSettingsPageControl_ShortcutHeaderCaption", resourceCulture);
             }
         }
         
         internal static string KeyboardShortcutSettingsPageControl_ShortcutInUseError {
             get {
                 return ResourceManager.GetString("KeyboardShortcutSettingsPageControl_ShortcutInUseError", resourceCulture);
             }
         }
         
         internal static string LicenseInfo_TrialFlag {
             get {
                 return ResourceManager.GetString("LicenseInfo_TrialFlag", resourceCulture);
             }
         }
         
         internal static string ManagePluginsAction_RestartQuestion {
             get {
                 return ResourceManager.GetString("ManagePluginsAction_RestartQuestion", resourceCulture);
             }
         }
         
         internal static string MessageHelper_DontShowWarningAgain {
             get {
                 return ResourceManager.GetString("MessageHelper_DontShowWarningAgain", resourceCulture);
             }
         }
         
         /// <summary>
         /// The four MessageService_*Title keys are separate lookups. Code that picks a title by
         /// message kind gets null for any kind whose key is missing from every culture level.
         /// </summary>
         internal static string MessageService_ErrorTitle {
             get {
                 return ResourceManager.GetString("MessageService_ErrorTitle", resourceCulture);
             }
         }
         
         internal static string MessageService_InformationTitle {
             get {
                 return ResourceManager.GetString("MessageService_InformationTitle", resourceCulture);
             }
         }
         
         internal static string MessageService_QuestionTitle {
             get {
                 return ResourceManager.GetString("MessageService_QuestionTitle", resourceCulture);
             }
         }
         
         internal static string MessageService_WarningTitle {
             get {
                 return ResourceManager.GetString("MessageService_WarningTitle", resourceCulture);
             }
         }
         
         internal static string NavigationRibbonGroup {
             get {
                 return ResourceManager.GetString("NavigationRibbonGroup", resourceCulture);
             }
         }
         
         /// <summary>
         /// _Name and _Description go through the culture lookup like every other entry. A
         /// translated table can therefore give this entry a different _Name text in each language.
         /// </summary>
         internal static string NoAutoUpdateCommandLineArgument_Description {
             get {
                 return ResourceManager.GetString("NoAutoUpdateCommandLineArgument_Description", resourceCulture);
             }
         }
         
         internal static string NoAutoUpdateCommandLineArgument_Name {
             get {
                 return ResourceManager.GetString("NoAutoUpdateCommandLineArgument_Name", resourceCulture);
             }
         }
         
         internal static string NotificationsToolTip_NoNotifications {
             get {
                 return ResourceManager.GetString("NotificationsToolTip_NoNotifications", resourceCulture);
             }
         }
         
         internal static string NotificationsToolTip_NotificationsAvailable {
             get {
                 return ResourceManager.GetString("NotificationsToolTip_NotificationsAvailable", resourceCulture);
             }
         }
         
         internal static string NotificationsView_Title {
             get {
                 return ResourceManager.GetString("NotificationsView_Title", resourceCulture);
             }
         }
         
         internal static string Options_ActionToolTip {
             get {
                 return ResourceManager.GetString("Options_ActionToolTip", resourceCulture);
             }
         }
         
         internal static string ProgressHeader_CompletedProgressStepsMessage {
             get {
                 return ResourceManager.GetString("ProgressHeader_CompletedProgressStepsMessage", resourceCulture);
             }
         }
         
         /// <summary>
         /// Like the TMManagement and TranslationAndReviewing pairs further down, this caption has
         /// a companion _Path key. The two are read separately, and nothing in this class ties
         /// their values together.
         /// </summary>
         internal static string ProjectManagement {
             get {
                 return ResourceManager.GetString("ProjectManagement", resourceCulture);
             }
         }
         
         internal static string ProjectManagement_Path {
             get {
                 return ResourceManager.GetString("ProjectManagement_Path", resourceCulture);
             }
         }
         
         internal static string QuickStart {
             get {
                 return ResourceManager.GetString("QuickStart", resourceCulture);
             }
         }
         
         /// <summary>
         /// Each web-link caption here is followed by a _Url key holding its address. The getters
         /// share no logic beyond GetString, so renaming one key in the table affects only its own
         /// property, which then returns null.
         /// </summary>
         internal static string GarletorCommunity {
             get {
                 return ResourceManager.GetString("GarletorCommunity", resourceCulture);
             }
         }
         
         internal static string GarletorCommunity_Url {
             get {
                 return ResourceManager.GetString("GarletorCommunity_Url", resourceCulture);
             }
         }
         
         internal static string GarletorHomePage {
             get {
                 return ResourceManager.GetString("GarletorHomePage", resourceCulture);
             }
         }
         
         /// <summary>
         /// Other address keys with similar captions exist among the HelpMenu_ entries. They are
         /// separate table entries, so changing the address under one key leaves the others as they
         /// were.
         /// </summary>
         internal static string GarletorHomePage_Url {
             get {
                 return ResourceManager.GetString("GarletorHomePage_Url", resourceCulture);
             }
         }
         
         internal static string GarletorKnowledgeBase {
             get {
                 return ResourceManager.GetString("GarletorKnowledgeBase", resourceCulture);
             }
         }
         
         internal static string GarletorKnowledgeBase_Url {
             get {
                 return ResourceManager.GetString("GarletorKnowledgeBase_Url", resourceCulture);
             }
         }
         
         internal static string GarletorMyAccount {
             get {
                 return ResourceManager.GetString("GarletorMyAccount", resourceCulture);
             }
         }
         
         internal static string GarletorMyAccount_Url {
             get {
                 return ResourceManager.GetString("GarletorMyAccount_Url", resourceCulture);
             }
         }
         
         internal static string GarletorOpenExchange {
             get {
                 return ResourceManager.GetString("GarletorOpenExchange", resourceCulture);
             }
         }
         
         internal static string GarletorOpenExchange_Url {
             get {
                 return ResourceManager.GetString("GarletorOpenExchange_Url", resourceCulture);
             }
         }
         
         internal static string GarletorTranslationZone {
             get {
                 return ResourceManager.GetString("GarletorTranslationZone", resourceCulture);
             }
         }
         
         internal static string GarletorTranslationZone_Url {
             get {
                 return ResourceManager.GetString("GarletorTranslationZone_Url", resourceCulture);
             }
         }
         
         internal static string SelectionService_NoProviderWithId {
             get {
                 return ResourceManager.GetString("SelectionService_NoProviderWithId", resourceCulture);
             }
         }
         
         internal static string SelectionService_NoSuchProvider {
             get {
                 return ResourceManager.GetString("SelectionService_NoSuchProvider", resourceCulture);
             }
         }
         
         internal static string SelectNextViewPartAction_Text {
             get {
                 return ResourceManager.GetString("SelectNextViewPartAction_Text", resourceCulture);
             }
         }
         
         internal static string SelectPreviousViewPartAction_Text {
             get {
                 return ResourceManager.GetString("SelectPreviousViewPartAction_Text", resourceCulture);
             }
         }
         
         /// <summary>
         /// These exception texts are fetched when they are read, not when the failure happens. If
         /// the neutral resources cannot be located, reading one throws
         /// MissingManifestResourceException from GetString instead of returning text.
         /// </summary>
         internal static string ServerConnectionException_ConnectionCommunications {
             get {
                 return ResourceManager.GetString("ServerConnectionException_ConnectionCommunications", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_ConnectionProtocol {
             get {
                 return ResourceManager.GetString("ServerConnectionException_ConnectionProtocol", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_ConnectionProtocolPortOther {
             get {
                 return ResourceManager.GetString("ServerConnectionException_ConnectionProtocolPortOther", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_ConnectionProtocolViolation {
             get {
                 return ResourceManager.GetString("ServerConnectionException_ConnectionProtocolViolation", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_PortNumberOtherSetting {
             get {
                 return ResourceManager.GetString("ServerConnectionException_PortNumberOtherSetting", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_SecurityAccessDenied {
             get {
                 return ResourceManager.GetString("ServerConnectionException_SecurityAccessDenied", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_ServerNameOtherSetting {
             get {
                 return ResourceManager.GetString("ServerConnectionException_ServerNameOtherSetting", resourceCulture);
             }
         }
         
         /// <summary>
         /// The three SocketError_* getters take no arguments. Choosing which message fits a given
         /// socket failure happens outside these getters; each one only returns the text stored
         /// under its fixed key.
         /// </summary>
         internal static string ServerConnectionException_SocketError_ConnectionRefused {
             get {
                 return ResourceManager.GetString("ServerConnectionException_SocketError_ConnectionRefused", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_SocketError_HostNotFound {
             get {
                 return ResourceManager.GetString("ServerConnectionException_SocketError_HostNotFound", resourceCulture);
             }
         }
         
         internal static string ServerConnectionException_SocketError_TimedOut {
             get {
                 return ResourceManager.GetString("ServerConnectionException_SocketError_TimedOut", resourceCulture);
             }
         }
         
         internal static string ServiceContext_InvalidServiceImplementationType {
             get {
                 return ResourceManager.GetString("ServiceContext_InvalidServiceImplementationType", resourceCulture);
             }
         }
         
         internal static string ServiceContext_InvalidServiceInterfaceType {
             get {
                 return ResourceManager.GetString("ServiceContext_InvalidServiceInterfaceType", resourceCulture);
             }
         }
         
         internal static string ServiceContext_ServiceStartException {
             get {
                 return ResourceManager.GetString("ServiceContext_ServiceStartException", resourceCulture);
             }
         }
         
         internal static string ServiceContext_ServiceStopException {
             get {
                 return ResourceManager.GetString("ServiceContext_ServiceStopException", resourceCulture);
             }
         }
         
         internal static string ServiceDescriptor_InterfaceNotSupported {
             get {
                 return ResourceManager.GetString("ServiceDescriptor_InterfaceNotSupported", resourceCulture);
             }
         }
         
         internal static string ServiceDescriptor_InvalidInterface {
             get {
                 return ResourceManager.GetString("ServiceDescriptor_InvalidInterface", resourceCulture);
             }
         }
         
         internal static string SettingsFile_FailedToLoad {
             get {
                 return ResourceManager.GetString("SettingsFile_FailedToLoad", resourceCulture);
             }
         }
         
         internal static string ShowError_FailedToLogException {
             get {
                 return ResourceManager.GetString("ShowError_FailedToLogException", resourceCulture);
             }
         }
         
         internal static string ShowError_UnknownException {
             get {
                 return ResourceManager.GetString("ShowError_UnknownException", resourceCulture);
             }
         }
         
         /// <summary>
         /// The SplashScreen_* strings are fetched one at a time as each is read. The first read of
         /// any property in this class also builds the manager, so whichever string is read first
         /// pays that one-time cost.
         /// </summary>
         internal static string SplashScreen_CreatingApplicationWindow {
             get {
                 return ResourceManager.GetString("SplashScreen_CreatingApplicationWindow", resourceCulture);
             }
         }
         
         internal static string SplashScreen_ExecutingStartupExtensionX {
             get {
                 return ResourceManager.GetString("SplashScreen_ExecutingStartupExtensionX", resourceCulture);
             }
         }
         
         internal static string SplashScreen_InitializingServices {
             get {
                 return ResourceManager.GetString("SplashScreen_InitializingServices", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingApplicationWindow {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingApplicationWindow", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingInitialView {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingInitialView", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingPlugins {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingPlugins", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingUserSettings {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingUserSettings", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingVersionManager {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingVersionManager", resourceCulture);
             }
         }
         
         internal static string SplashScreen_LoadingViews {
             get {
                 return ResourceManager.GetString("SplashScreen_LoadingViews", resourceCulture);
             }
         }
         
         internal static string SplashScreen_ShowingApplicationWindow {
             get {
                 return ResourceManager.GetString("SplashScreen_ShowingApplicationWindow", resourceCulture);
             }
         }
         
         internal static string String1 {
             get {
                 return ResourceManager.GetString("String1", resourceCulture);
             }
         }
         
         /// <summary>
         /// Studio_ErrorLoadingPlugin and Studio_ErrorLoadingPlugins differ only by a trailing s.
         /// Because the manager matches the exact key, each needs its own entry in every table that
         /// should translate it.
         /// </summary>
         internal static string Studio_ErrorLoadingGlobalPluginServices {
             get {
                 return ResourceManager.GetString("Studio_ErrorLoadingGlobalPluginServices", resourceCulture);
             }
         }
         
         internal static string Studio_ErrorLoadingPlugin {
             get {
                 return ResourceManager.GetString("Studio_ErrorLoadingPlugin", resourceCulture);
             }
         }
         
         internal static string Studio_ErrorLoadingPlugins {
             get {
                 return ResourceManager.GetString("Studio_ErrorLoadingPlugins", resourceCulture);
             }
         }
         
         internal static string Studio_Next {
             get {
                 return ResourceManager.GetString("Studio_Next", resourceCulture);
             }
         }
         
         internal static string Studio_Previous {
             get {
                 return ResourceManager.GetString("Studio_Previous", resourceCulture);
             }
         }
         
         internal static string Studio_ToolbarOptions {
             get {
                 return ResourceManager.GetString("Studio_ToolbarOptions", resourceCulture);
             }
         }
         
         internal static string ThirdParty_CertificationWarning {
             get {
                 return ResourceManager.GetString("ThirdParty_CertificationWarning", resourceCulture);
             }
         }
         
         internal static string ThirdParty_CertificationWarningCaption {
             get {
                 return ResourceManager.GetString("ThirdParty_CertificationWarningCaption", resourceCulture);
             }
         }
         
         internal static string TMManagement {
             get {
                 return ResourceManager.GetString("TMManagement", resourceCulture);
             }
         }
         
         internal static string TMManagement_Path {
             get {
                 return ResourceManager.GetString("TMManagement_Path", resourceCulture);
             }
         }
         
         internal static string ToolsMenu {
             get {
                 return ResourceManager.GetString("ToolsMenu", resourceCulture);
             }
         }
         
         internal static string TranslationAndReviewing {
             get {
                 return ResourceManager.GetString("TranslationAndReviewing", resourceCulture);
             }
         }
         
         internal static string TranslationAndReviewing_Path {
             get {
                 return ResourceManager.GetString("TranslationAndReviewing_Path", resourceCulture);
             }
         }
         
         internal static string UnexpectedPluginError {
             get {
                 return ResourceManager.GetString("UnexpectedPluginError", resourceCulture);
             }
         }
         
         /// <summary>
         /// The literal key must keep exactly this spelling, as must the Caption key below, because
         /// the table entry is matched by the literal string. Renaming only the property leaves the
         /// lookup unchanged. Changing only the literal makes the getter return null until the
         /// table entry is renamed to match.
         /// </summary>
         internal static string UnsuccesfullPluginUninstal {
             get {
                 return ResourceManager.GetString("UnsuccesfullPluginUninstal", resourceCulture);
             }
         }
         
         internal static string UnsuccesfullPluginUninstalCaption {
             get {
                 return ResourceManager.GetString("UnsuccesfullPluginUninstalCaption", resourceCulture);
             }
         }
         
         /// <summary>
         /// Nine keys share the UpdateAvailableNotificationAction_ prefix, and each getter works
         /// independently. Text assembled from several of them can mix languages if a culture's
         /// table holds only some.
         /// </summary>
         internal static string UpdateAvailableNotificationAction_ActionText {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_ActionText", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_CurrentVersion {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_CurrentVersion", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_FileSize {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_FileSize", resourceCulture);
             }
         }
         
         /// <summary>
         /// GroupKey goes through the same culture lookup as display text. Its value can differ
         /// between cultures if a translated table supplies its own entry under this key.
         /// </summary>
         internal static string UpdateAvailableNotificationAction_GroupKey {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_GroupKey", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_GroupTitle {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_GroupTitle", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_KBArticle {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_KBArticle", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_KBArticleDescription {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_KBArticleDescription", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_OtherComponents {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_OtherComponents", resourceCulture);
             }
         }
         
         internal static string UpdateAvailableNotificationAction_UpdateVersion {
             get {
                 return ResourceManager.GetString("UpdateAvailableNotificationAction_UpdateVersion", resourceCulture);
             }
         }
         
         internal static string UpdateSettings_General {
             get {
                 return ResourceManager.GetString("UpdateSettings_General", resourceCulture);
             }
         }
         
         internal static string UpdateSettings_General_Description {
             get {
                 return ResourceManager.GetString("UpdateSettings_General_Description", resourceCulture);
             }
         }
         
         internal static string UserInterfaceLanguageAction_RestartQuestion {
             get {
                 return ResourceManager.GetString("UserInterfaceLanguageAction_RestartQuestion", resourceCulture);
             }
         }
         
         internal static string UserInterfaceRibbonGroup {
             get {
                 return ResourceManager.GetString("UserInterfaceRibbonGroup", resourceCulture);
             }
         }
         
         internal static string UserProfile_Default_Description {
             get {
                 return ResourceManager.GetString("UserProfile_Default_Description", resourceCulture);
             }
         }
         
         internal static string UserProfile_Default_Name {
             get {
                 return ResourceManager.GetString("UserProfile_Default_Name", resourceCulture);
             }
         }
         
         internal static string UserProfile_Default_Well {
             get {
                 return ResourceManager.GetString("UserProfile_Default_Well", resourceCulture);
             }
         }
         
         /// <summary>
         /// The prefix here is UserProfilesWizard, while the page-title keys further down use
         /// UserProfileWizard. They are different strings, and each entry must appear in the table
         /// under its own spelling.
         /// </summary>
         internal static string UserProfilesWizard_BackupPage_BackupFileAlreadyExists {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_BackupPage_BackupFileAlreadyExists", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_BackupPage_InvalidBackupFilePath {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_BackupPage_InvalidBackupFilePath", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_BackupPage_NoBackupFilePath {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_BackupPage_NoBackupFilePath", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_ExportPage_BuiltinName {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_ExportPage_BuiltinName", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_ExportPage_ExportFileAlreadyExists {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_ExportPage_ExportFileAlreadyExists", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_ExportPage_InvalidExportFilePath {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_ExportPage_InvalidExportFilePath", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_ExportPage_NoExportFilePath {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_ExportPage_NoExportFilePath", resourceCulture);
             }
         }
         
         internal static string UserProfilesWizard_ExportPage_NoName {
             get {
                 return ResourceManager.GetString("UserProfilesWizard_ExportPage_NoName", resourceCulture);
             }
         }
         
         /// <summary>
         /// Each wizard page title has a matching _Description key. The title and description
         /// resolve separately through the fallback chain, so either one can come back null while
         /// the other is present.
         /// </summary>
         internal static string UserProfileWizard {
             get {
                 return ResourceManager.GetString("UserProfileWizard", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_BackupWizardPage {
             get {
                 return ResourceManager.GetString("UserProfileWizard_BackupWizardPage", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_BackupWizardPage_Description {
             get {
                 return ResourceManager.GetString("UserProfileWizard_BackupWizardPage_Description", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_ChooseActionWizardPage {
             get {
                 return ResourceManager.GetString("UserProfileWizard_ChooseActionWizardPage", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_ChooseActionWizardPage_Description {
             get {
                 return ResourceManager.GetString("UserProfileWizard_ChooseActionWizardPage_Description", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_ExportWizardPage {
             get {
                 return ResourceManager.GetString("UserProfileWizard_ExportWizardPage", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_ExportWizardPage_Description {
             get {
                 return ResourceManager.GetString("UserProfileWizard_ExportWizardPage_Description", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_SelectUserProfileWizardPage {
             get {
                 return ResourceManager.GetString("UserProfileWizard_SelectUserProfileWizardPage", resourceCulture);
             }
         }
         
         internal static string UserProfileWizard_SelectUserProfileWizardPage_Description {
             get {
                 return ResourceManager.GetString("UserProfileWizard_SelectUserProfileWizardPage_Description", resourceCulture);
             }
         }
         
         /// <summary>
         /// Returned exactly as stored. Nothing here assembles or checks the format of the text, so
         /// every culture's copy must hold the complete value itself.
         /// </summary>
         internal static string UserSettingsFileFilter {
             get {
                 return ResourceManager.GetString("UserSettingsFileFilter", resourceCulture);
             }
         }
         
         internal static string UserSettingsService_ImportUserProfile_Overwrite {
             get {
                 return ResourceManager.GetString("UserSettingsService_ImportUserProfile_Overwrite", resourceCulture);
             }
         }
         
         internal static string UserSettingsService_SettingsContext_Name {
             get {
                 return ResourceManager.GetString("UserSettingsService_SettingsContext_Name", resourceCulture);
             }
         }
         
         /// <summary>
         /// Messages for several kinds of rejected name or path. These getters only fetch text;
         /// they perform no validation themselves and take no input to check.
         /// </summary>
         internal static string Validation_InvalidDirectoryName_InvalidCharacters {
             get {
                 return ResourceManager.GetString("Validation_InvalidDirectoryName_InvalidCharacters", resourceCulture);
             }
         }
         
         internal static string Validation_InvalidFileName_InvalidCharacters {
             get {
                 return ResourceManager.GetString("Validation_InvalidFileName_InvalidCharacters", resourceCulture);
             }
         }
         
         internal static string Validation_InvalidFileName_TooLong {
             get {
                 return ResourceManager.GetString("Validation_InvalidFileName_TooLong", resourceCulture);
             }
         }
         
         internal static string Validation_InvalidPath_InvalidCharacters {
             get {
                 return ResourceManager.GetString("Validation_InvalidPath_InvalidCharacters", resourceCulture);
             }
         }
         
         internal static string Validation_InvalidPath_TooLong {
             get {
                 return ResourceManager.GetString("Validation_InvalidPath_TooLong", resourceCulture);
             }
         }
         
         internal static string Validation_InvalidSQLitePath_TooLong {
             get {
                 return ResourceManager.GetString("Validation_InvalidSQLitePath_TooLong", resourceCulture);
             }
         }
         
         internal static string VideosRibbonGroup {
             get {
                 return ResourceManager.GetString("VideosRibbonGroup", resourceCulture);
             }
         }
         
         internal static string VideoTutorials {
             get {
                 return ResourceManager.GetString("VideoTutorials", resourceCulture);
             }
         }
         
         internal static string VideoTutorials_Url {
             get {
                 return ResourceManager.GetString("VideoTutorials_Url", resourceCulture);
             }
         }
         
         internal static string ViewMenu {
             get {
                 return ResourceManager.GetString("ViewMenu", resourceCulture);
             }
         }
         
         internal static string ViewMenu_ColorSchemeMenu {
             get {
                 return ResourceManager.GetString("ViewMenu_ColorSchemeMenu", resourceCulture);
             }
         }
         
         internal static string ViewMenu_DockingViewConfigurationsMenu {
             get {
                 return ResourceManager.GetString("ViewMenu_DockingViewConfigurationsMenu", resourceCulture);
             }
         }
         
         internal static string ViewMenu_ToolbarsMenu {
             get {
                 return ResourceManager.GetString("ViewMenu_ToolbarsMenu", resourceCulture);
             }
         }
         
         internal static string ViewRibbon {
             get {
                 return ResourceManager.GetString("ViewRibbon", resourceCulture);
             }
         }
         
         internal static string ViewRibbon_KeyTip {
             get {
                 return ResourceManager.GetString("ViewRibbon_KeyTip", resourceCulture);
             }
         }
         
         internal static string WcfExceptionDisplayFilter_EndpointNotFoundException {
             get {
                 return ResourceManager.GetString("WcfExceptionDisplayFilter_EndpointNotFoundException", resourceCulture);
             }
         }
         
         internal static string WebExceptionDisplayFilter_ServerNotResponding {
             get {
                 return ResourceManager.GetString("WebExceptionDisplayFilter_ServerNotResponding", resourceCulture);
             }
         }
         
         internal static string WebResourcesRibbonGroup {
             get {
                 return ResourceManager.GetString("WebResourcesRibbonGroup", resourceCulture);
             }
         }
         
         /// <summary>
         /// Wizard_CloseButton and Wizard_FinishButton have counterparts under the WpfWizard_
         /// prefix below. The two sets are independent keys, so each table can give them different
         /// text.
         /// </summary>
         internal static string Wizard_CannotClose {
             get {
                 return ResourceManager.GetString("Wizard_CannotClose", resourceCulture);
             }
         }
         
         internal static string Wizard_CloseButton {
             get {
                 return ResourceManager.GetString("Wizard_CloseButton", resourceCulture);
             }
         }
         
         internal static string Wizard_FinishButton {
             get {
                 return ResourceManager.GetString("Wizard_FinishButton", resourceCulture);
             }
         }
         
         /// <summary>
         /// No getter in this class falls back to a default when its key is missing. A new string
         /// therefore needs both a matching entry in the neutral table and a getter of this same
         /// shape to return anything other than null.
         /// </summary>
         internal static string WpfWizard_CloseButton {
             get {
                 return ResourceManager.GetString("WpfWizard_CloseButton", resourceCulture);
             }
         }
         
         internal static string WpfWizard_FinishButton {
             get {
                 return ResourceManager.GetString("WpfWizard_FinishButton", resourceCulture);
             }
         }
     }
 }
