/*
 * Builds the language-directions branch of the settings dialog for a default project template, a
 * project template or a project. Two metadata classes place the category in the dialog and name
 * the category class to create; the default-template category first takes the service's default
 * template and data source, then runs the shared initialization. That initialization adds a
 * general page chosen by whether the configuration is a template or a project, an all-languages
 * subcategory and one subcategory per language direction, and keeps those subcategories in step
 * with add and remove events until OnClose. A view model loads, resets and saves two perfect-match
 * flags, and a generic page reference hands project, template, language direction and file objects
 * to each new page that implements the matching aware interface.
 */
namespace Garletor.TranslationStudio.ProjectManagement.Settings {
    
    
    /// <summary>
    /// Metadata for the root language-directions category shown for the default project template;
    /// its category type is DefaultProjectTemplateLanguageDirectionsSettingsCategory.
    /// </summary>
    internal class DefaultProjectTemplateLanguageDirectionsSettingsCategoryInfo : Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryMetadata {
        
        /// <summary>
        /// Starts from the shared resource text but can be replaced through the Name setter;
        /// description and icon work the same way.
        /// </summary>
        private string name = StringResources.LanguageDirections_Category;
        
        private string description = StringResources.LanguageDirections_Category_Description;
        
        private System.Drawing.Icon icon = ImageResources.LanguageDirections_Category;
        
        /// <summary>
        /// Both metadata classes in this file return this same id, so they describe one category id
        /// reached from two places.
        /// </summary>
        public string Id {
            get {
                return "LanguageDirections_Category";
            }
        }
        
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        public string Description {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }
        
        public System.Drawing.Icon Icon {
            get {
                return this.icon;
            }
            set {
                this.icon = value;
            }
        }
        
        /// <summary>
        /// An empty parent id goes with IsRoot returning true: the category has no parent category.
        /// </summary>
        public string ParentSettingsPageCategoryId {
            get {
                return string.Empty;
            }
        }
        
        public string HelpTopic {
            get {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// InsertBefore and InsertAfter hold the ids of neighbouring categories and fix where this
        /// category sits among them.
        /// </summary>
        public string InsertBefore {
            get {
                return "General.ColorsSettingsPageCategory";
            }
        }
        
        public string InsertAfter {
            get {
                return "VerificationSettingsCategory";
            }
        }
        
        public System.Type SettingsPageCategoryType {
            get {
                return typeof(DefaultProjectTemplateLanguageDirectionsSettingsCategory);
            }
        }
        
        public bool IsRoot {
            get {
                return true;
            }
        }
    }
    
    /// <summary>
    /// Language-directions category bound to the default project template from the project
    /// management service instead of to an opened project.
    /// </summary>
    internal class DefaultProjectTemplateLanguageDirectionsSettingsCategory : LanguageDirectionsSettingsCategory {
        
        private readonly Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService _projectManagementService;
        
        public DefaultProjectTemplateLanguageDirectionsSettingsCategory(Garletor.Desktop.Platform.Services.IMessageService messageService, Garletor.TranslationStudio.Api.ProjectManagement.IProjectManagementService projectManagementService) : 
                base(messageService) {
            _projectManagementService = projectManagementService;
        }
        
        /// <summary>
        /// ProjectTemplate and the site's data source are assigned before base.OnInit, so the
        /// shared initialization in LanguageDirectionsSettingsCategory runs with the default
        /// template in place, and SettingsDialog_Save later saves this same template.
        /// </summary>
        protected override void OnInit(Garletor.Desktop.Platform.Settings.ISettingsPageCategorySite site) {
            ProjectTemplate = _projectManagementService.DefaultProjectTemplate;
            site.DataSource = ProjectTemplate.Settings;
            base.OnInit(site);
        }
    }
    
    /// <summary>
    /// Metadata for the non-root language-directions category; Mode Both offers it for both project
    /// and template configuration, and it creates the plain LanguageDirectionsSettingsCategory.
    /// </summary>
    internal class LanguageDirectionsSettingsCategoryInfo : Garletor.Platform.Interfaces.Settings.IProjectSettingsPageCategoryMetadata {
        
        private string name = StringResources.LanguageDirections_Category;
        
        private string description = StringResources.LanguageDirections_Category_Description;
        
        private System.Drawing.Icon icon = ImageResources.LanguageDirections_Category;
        
        public string Id {
            get {
                return "LanguageDirections_Category";
            }
        }
        
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }
        
        public string Description {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }
        
        public System.Drawing.Icon Icon {
            get {
                return this.icon;
            }
            set {
                this.icon = value;
            }
        }
        
        public string ParentSettingsPageCategoryId {
            get {
                return string.Empty;
            }
        }
        
        public string HelpTopic {
            get {
                return string.Empty;
            }
        }
        
        public string InsertBefore {
            get {
                return "General.ColorsSettingsPageCategory";
            }
        }
        
        public string InsertAfter {
            get {
                return "VerificationSettingsCategory";
            }
        }
        
        /// <summary>
        /// Both means this category is listed whether a project or a template is being configured.
        /// </summary>
        public Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode Mode {
            get {
                return Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode.Both;
            }
        }
        
        public System.Type SettingsPageCategoryType {
            get {
                return typeof(LanguageDirectionsSettingsCategory);
            }
        }
        
        public bool IsRoot {
            get {
                return false;
            }
        }
    }
    
    /// <summary>
    /// Shared category that builds the language-direction pages and subcategories for whatever
    /// ProjectConfiguration the base class supplies.
    /// </summary>
    internal class LanguageDirectionsSettingsCategory : Garletor.TranslationStudio.ProjectManagement.Settings.AbstractProjectConfigurationSettingsCategory {
        
        private readonly Garletor.Desktop.Platform.Services.IMessageService _messageService;
        
        public LanguageDirectionsSettingsCategory(Garletor.Desktop.Platform.Services.IMessageService messageService) {
            _messageService = messageService;
        }
        
        /// <summary>
        /// base.OnInit runs first because the code below reads Project, ProjectConfiguration and
        /// Site.
        /// </summary>
        protected override void OnInit(Garletor.Desktop.Platform.Settings.ISettingsPageCategorySite site) {
            base.OnInit(site);
            // A non-null Project limits child extensions to project configuration; otherwise only
            // template-configuration extensions are offered.
            if ((this.Project != null)) {
                this.ChildExtensionModes = Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode.ProjectConfiguration;
            }
            else {
                this.ChildExtensionModes = Garletor.Platform.Interfaces.Settings.ProjectConfigurationMode.TemplateConfiguration;
            }
            // These handlers keep one subcategory per language direction while the dialog is open;
            // OnClose detaches the add and remove handlers.
            this.ProjectConfiguration.LanguageDirectionAdded += ProjectConfiguration_LanguageDirectionAdded;
            this.ProjectConfiguration.LanguageDirectionRemoved += ProjectConfiguration_LanguageDirectionRemoved;
            // When the dialog host raises Saved, SettingsDialog_Save saves ProjectTemplate if one
            // is set.
            this.Site.Host.Saved += SettingsDialog_Save;
            // The template page is added only when the configuration is a project template.
            Garletor.ProjectApi.IProjectTemplate projectTemplate = (this.ProjectConfiguration as Garletor.ProjectApi.IProjectTemplate);
            if ((projectTemplate != null)) {
                this.AddSettingsPage(new Garletor.Desktop.Platform.Settings.SettingsPageReference(new ProjectTemplateLanguageDirectionsSettingsPage(projectTemplate, _messageService), "ProjectTemplateLanguageDirectionsSettingsPage", StringResources.LanguageDirectionsGeneralSettingsPage_Name, StringResources.LanguageDirectionsGeneralSettingsPage_Description, "Language_Pairs1"));
            }
            // The project page is added only when the configuration is a project; a configuration
            // matching both interfaces would get both pages.
            Garletor.ProjectApi.IProject project = (this.ProjectConfiguration as Garletor.ProjectApi.IProject);
            if ((project != null)) {
                // The subscription license is resolved from the plugin manager and given, along
                // with the global licensing service, to the project page.
                Garletor.Platform.Interfaces.Licensing.Subscription.ISubscriptionLicense service = Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<Garletor.Platform.Interfaces.Licensing.Subscription.ISubscriptionLicense>();
                this.AddSettingsPage(new Garletor.Desktop.Platform.Settings.SettingsPageReference(new ProjectLanguageDirectionsSettingsPage(project, Garletor.Desktop.Platform.Services.GlobalServices.LicensingService, service), "ProjectLanguageDirectionsGeneralSettingsPage", StringResources.LanguageDirectionsGeneralSettingsPage_Name, StringResources.LanguageDirectionsGeneralSettingsPage_Description, "Add_new_target_language"));
            }
            // The all-languages subcategory is bound to the whole configuration and gets the fixed
            // unique id AllLanguages_Category, which differs from the Guid ids the per-direction
            // subcategories use.
            Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryRegistry registry = Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryRegistry>();
            Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryMetadata metadata = registry.GetSettingsPageMetadataById("LanguageDirection_Category_All");
            Garletor.TranslationStudio.Common.Settings.ProjectConfigurationSettingsPageCategoryReference reference = new Garletor.TranslationStudio.Common.Settings.ProjectConfigurationSettingsPageCategoryReference(metadata, this.ProjectConfiguration);
            reference.UniqueId = "AllLanguages_Category";
            this.AddSettingsPageCategory(reference);
            // Existing directions are added here at start-up; later additions arrive through
            // ProjectConfiguration_LanguageDirectionAdded.
            foreach (Garletor.ProjectApi.ILanguageDirection languageDirection in ProjectConfiguration.LanguageDirections) {
                AddLanguageDirection(languageDirection);
            }
        }
        
        /// <summary>
        /// Adds one subcategory for a language direction and returns its reference; the callers in
        /// this class do not use the return value.
        /// </summary>
        private Garletor.Desktop.Platform.Settings.ISettingsPageCategoryReference AddLanguageDirection(Garletor.ProjectApi.ILanguageDirection languageDirection) {
            // The label joins the display names with an arrow, so a source shown as English and a
            // target shown as German give "English->German".
            string name = string.Format("{0}->{1}", languageDirection.SourceLanguage.DisplayName, languageDirection.TargetLanguage.DisplayName);
            Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryRegistry registry = Garletor.Desktop.Platform.PluginManagement.StudioPluginManager.Resolve<Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryRegistry>();
            Garletor.Platform.Interfaces.Settings.ISettingsPageCategoryMetadata metadata = registry.GetSettingsPageMetadataById("LanguageDirection_Category");
            Garletor.TranslationStudio.Common.Settings.ProjectConfigurationSettingsPageCategoryReference reference = new Garletor.TranslationStudio.Common.Settings.ProjectConfigurationSettingsPageCategoryReference(metadata, languageDirection);
            reference.Name = name;
            // The direction's Guid string is the key that GotoLanguageDirection and
            // ProjectConfiguration_LanguageDirectionRemoved use to look up this subcategory in
            // SettingsPageCategories.
            reference.UniqueId = languageDirection.Guid.ToString();
            reference.Icon = ImageResources.LanguageDirections_Category;
            this.AddSettingsPageCategory(reference);
            return reference;
        }
        
        /// <summary>
        /// Selects a direction's subcategory in the dialog by looking it up under the same Guid
        /// string key that AddLanguageDirection assigned.
        /// </summary>
        public void GotoLanguageDirection(Garletor.ProjectApi.ILanguageDirection languageDirection) {
            Site.Host.ActiveSettingsPageCategory = SettingsPageCategories[languageDirection.Guid.ToString()];
        }
        
        /// <summary>
        /// Removes the subcategory stored under the removed direction's Guid string key.
        /// </summary>
        private void ProjectConfiguration_LanguageDirectionRemoved(object sender, Garletor.ProjectApi.LanguageDirectionEventArgs e) {
            RemoveSettingsPageCategory(SettingsPageCategories[e.LanguageDirection.Guid.ToString()]);
        }
        
        private void ProjectConfiguration_LanguageDirectionAdded(object sender, Garletor.ProjectApi.LanguageDirectionEventArgs e) {
            AddLanguageDirection(e.LanguageDirection);
        }
        
        /// <summary>
        /// The null-conditional call saves only when ProjectTemplate is set, as it is for the
        /// default-template category.
        /// </summary>
        private void SettingsDialog_Save(object sender, System.EventArgs e) {
            ProjectTemplate?.Save();
        }
        
        /// <summary>
        /// Detaches the add and remove handlers attached in OnInit so configuration changes no
        /// longer update this category after the dialog closes.
        /// </summary>
        public override void OnClose() {
            base.OnClose();
            this.ProjectConfiguration.LanguageDirectionAdded -= ProjectConfiguration_LanguageDirectionAdded;
            this.ProjectConfiguration.LanguageDirectionRemoved -= ProjectConfiguration_LanguageDirectionRemoved;
        }
    }
    
    
    /// <summary>
    /// View model for the perfect-match task's ignore-formatting and strict-duplicate-matching
    /// flags; edits stay in the view model until Save writes them to the task settings.
    /// </summary>
    public class PerfectMatchSettingsViewModel : Garletor.Desktop.Platform.MVVM.ValidationViewModelBase {
        
        private readonly Garletor.ProjectApi.Settings.PerfectMatchTaskSettings _perfectMatchTaskSettings;
        
        /// <summary>
        /// The constructor loads the current setting values straight away, so the view model starts
        /// in step with the settings object.
        /// </summary>
        public PerfectMatchSettingsViewModel(Garletor.ProjectApi.Settings.PerfectMatchTaskSettings perfectMatchTaskSettings) {
            _perfectMatchTaskSettings = perfectMatchTaskSettings;
            LoadValues();
        }
        
        /// <summary>
        /// Both default properties return false and are the values ResetUI puts on screen.
        /// </summary>
        public bool DefaultIgnoreFormatting {
            get {
                return false;
            }
        }
        
        public bool DefaultStrictDuplicateMatching {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Values are kept through the base class Get and Set under the property name as key.
        /// </summary>
        public bool IgnoreFormatting {
            get {
                return this.Get<bool>("IgnoreFormatting");
            }
            set {
                this.Set<bool>("IgnoreFormatting", value);
            }
        }
        
        public bool StrictDuplicateMatching {
            get {
                return this.Get<bool>("StrictDuplicateMatching");
            }
            set {
                this.Set<bool>("StrictDuplicateMatching", value);
            }
        }
        
        /// <summary>
        /// Copies each setting's current Value into the bound properties.
        /// </summary>
        private void LoadValues() {
            IgnoreFormatting = _perfectMatchTaskSettings.IgnoreFormatting.Value;
            StrictDuplicateMatching = _perfectMatchTaskSettings.StrictDuplicateMatching.Value;
        }
        
        /// <summary>
        /// Reset first resets the stored settings, then sets the flags to the defaults, then
        /// reloads from the settings, so the flags end with whatever values the settings hold after
        /// their own reset; for example, a setting that resets to true leaves its flag true even
        /// though ResetUI set it to false.
        /// </summary>
        public void Reset() {
            ResetSettings();
            ResetUI();
            LoadValues();
        }
        
        private void ResetUI() {
            IgnoreFormatting = DefaultIgnoreFormatting;
            StrictDuplicateMatching = DefaultStrictDuplicateMatching;
        }
        
        /// <summary>
        /// Resets the settings objects themselves, not the view-model properties.
        /// </summary>
        private void ResetSettings() {
            _perfectMatchTaskSettings.IgnoreFormatting.Reset();
            _perfectMatchTaskSettings.StrictDuplicateMatching.Reset();
        }
        
        /// <summary>
        /// BeginEdit and EndEdit wrap both writes so the two values are committed together in one
        /// edit.
        /// </summary>
        public void Save() {
            _perfectMatchTaskSettings.BeginEdit();
            _perfectMatchTaskSettings.IgnoreFormatting.Value = IgnoreFormatting;
            _perfectMatchTaskSettings.StrictDuplicateMatching.Value = StrictDuplicateMatching;
            _perfectMatchTaskSettings.EndEdit();
        }
    }
    
    /// <summary>
    /// Settings page reference that remembers the configuration objects a page may need and passes
    /// them on when the page is created.
    /// </summary>
    public class ProjectConfigurationSettingsPageReference<T> : Garletor.Desktop.Platform.Settings.SettingsPageReference<T> where T : class, Garletor.Core.Settings.ISettingsPage {
        
        private readonly Garletor.ProjectApi.IProjectConfiguration _projectConfiguration;
        
        private readonly Garletor.ProjectApi.ILanguageDirection _languageDirection;
        
        private readonly Garletor.ProjectApi.ITranslatableFile _translatableFile;
        
        /// <summary>
        /// Each constructor sets only the objects it is given; any that are not passed, such as the
        /// language direction or the translatable file, stay null.
        /// </summary>
        public ProjectConfigurationSettingsPageReference(string id, string name, string description, string helpTopic, Garletor.ProjectApi.IProjectConfiguration projectConfiguration) : 
                base(id, name, description, helpTopic) {
            _projectConfiguration = projectConfiguration;
        }
        
        public ProjectConfigurationSettingsPageReference(string id, string name, string description, string helpTopic, Garletor.ProjectApi.IProjectConfiguration projectConfiguration, Garletor.ProjectApi.ILanguageDirection languageDirection) : 
                base(id, name, description, helpTopic) {
            _projectConfiguration = projectConfiguration;
            _languageDirection = languageDirection;
        }
        
        public ProjectConfigurationSettingsPageReference(string id, string name, string description, string helpTopic, Garletor.ProjectApi.IProjectConfiguration projectConfiguration, Garletor.ProjectApi.ILanguageDirection languageDirection, Garletor.ProjectApi.ITranslatableFile translatableFile) : 
                base(id, name, description, helpTopic) {
            _projectConfiguration = projectConfiguration;
            _languageDirection = languageDirection;
            _translatableFile = translatableFile;
        }
        
        /// <summary>
        /// Runs when the page is created and pushes each remembered object into the page through
        /// whichever aware interface it implements.
        /// </summary>
        protected override void OnSettingsPageCreated(T settingPage) {
            // A project-aware page receives the project only when the configuration really is a
            // project; otherwise its Project is not set.
            if ((settingPage is Garletor.ProjectApi.Settings.IProjectAware)) {
                Garletor.ProjectApi.IProject project = (_projectConfiguration as Garletor.ProjectApi.IProject);
                if ((project != null)) {
                    ((Garletor.ProjectApi.Settings.IProjectAware)(settingPage)).Project = project;
                }
            }
            // A template-aware page always has ProjectTemplate assigned, and it is null when the
            // configuration is not a project template.
            Garletor.ProjectApi.IProjectTemplate projectTemplate = (_projectConfiguration as Garletor.ProjectApi.IProjectTemplate);
            if ((settingPage is Garletor.ProjectApi.Settings.IProjectTemplateAware)) {
                ((Garletor.ProjectApi.Settings.IProjectTemplateAware)(settingPage)).ProjectTemplate = projectTemplate;
            }
            // The language direction and the translatable file are passed only when they are
            // non-null, so pages built through the shorter constructors keep their existing
            // values.
            if ((_languageDirection != null)) {
                if ((settingPage is Garletor.ProjectApi.Settings.ILanguageDirectionAware)) {
                    ((Garletor.ProjectApi.Settings.ILanguageDirectionAware)(settingPage)).LanguageDirection = _languageDirection;
                }
            }
            if ((_translatableFile != null)) {
                if ((settingPage is Garletor.ProjectApi.Settings.ITranslatableFileAware)) {
                    ((Garletor.ProjectApi.Settings.ITranslatableFileAware)(settingPage)).TranslatableFile = _translatableFile;
                }
            }
        }
    }
}
