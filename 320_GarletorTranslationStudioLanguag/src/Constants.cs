using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.LanguageCloud
{
    /// <summary>
    /// The names, keys and cloud page addresses the language cloud part shares. The page addresses are relative to
    /// the cloud's web address; {0} takes the cloud id of the project or task.
    /// </summary>
    internal static class Constants
    {
        public static readonly string ProjectDetailsUrl = TranslationStudioConstants.LanguageCloud_ProjectDetailsUrl;
        public static readonly string ProjectStagesUrl = TranslationStudioConstants.LanguageCloud_ProjectStagesUrl;
        public static readonly string FileInOnlineEditorUrl = TranslationStudioConstants.LanguageCloud_FileInOnlineEditorUrl;
        public const string TasksActiveUrl = "tasks/active";
        public const string TranslationMemoriesUrl = "resources/translation-memories";
        public const string TermbasesUrl = "resources/termbases";

        /// <summary>
        /// The notification group of the tasks and projects the cloud pushes.
        /// </summary>
        public const string PushNotificationGroupKey = "LCPushNotificationGroup";

        /// <summary>
        /// Dates and times as the cloud's API takes them (ISO 8601 with milliseconds and the offset).
        /// </summary>
        public const string ApiDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffK";

        /// <summary>
        /// Telemetry: a kept subscription that was saved for another studio instance.
        /// </summary>
        public const string InvalidLicenseEventName = "Invalid Subscription License";
        public const string AllowSourceEditingEventName = "New Cloud Project Allow Source Editing";
        public const string AllowSourceEditingPropertyName = "Allow Source Editing";

        /// <summary>
        /// The statistics of a file are calculated again at most once in this many seconds.
        /// </summary>
        public const string CalculateStatisticsLastCallTimeKey = "CalculateStatisticsLastCallTime";
        public const int CalculateStatisticsLastCallTimeSpanSeconds = 60;

        /// <summary>
        /// The cloud project's general settings and its source editing setting.
        /// </summary>
        public const string SettingGroup_General = "general";
        public const string Setting_AllowSourceEdit = "allowSourceEdit";

        /// <summary>
        /// The system keys of the cloud's task types.
        /// </summary>
        public const string TaskTypeTranslation = "human-translation";
        public const string TaskTypeReview = "human-review";
        public const string TaskTypeDtp = "dtp";
        public const string TaskTypeFinalCheck = "final-check";

        /// <summary>
        /// The permissions a cloud location (folder) grants the user.
        /// </summary>
        public const string PermissionCreateProject = "project.add";
        public const string PermissionCreateCustomer = "customer.add";
        public const string PermissionCreatePricingModel = "pricing-model.add";
        public const string PermissionCreateWorkflow = "workflow.add";
        public const string PermissionCreateTranslationMemory = "translation-memory.add";
        public const string PermissionCreateFieldTemplate = "field-template.add";
        public const string PermissionCreateTermbase = "termbase.add";
        public const string PermissionCreateLanguageProcessingRule = "language-processing-rule.add";
    }
}
