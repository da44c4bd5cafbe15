namespace Garletor.TranslationStudio.Common.LanguageCloud
{
    public static class LCNotificationKeys
    {
        /// <summary>
        /// Each notification must be added in the same group in order to be closed when the task is closed.
        /// </summary>
        public const string LCTaskNotificationKey = @"LCTaskNotificationGroup";
        /// <summary>
        /// Deliberately equal to LCTaskNotificationKey so these notifications close together with
        /// the task.
        /// </summary>
        public const string AcceptOrRejectTaskNotificationKey = LCTaskNotificationKey;
        /// <summary>
        /// Keys are grouping strings, so two notifications with the same key fall into one group.
        /// The values differ in suffix, Group or Key, so they must be copied exactly.
        /// </summary>
        public const string DownloadProjectNotificationKey = @"DownloadProjectNotificationGroup";
        public const string RevertTaskNotificationKey = @"RevertTaskNotificationGroup";
        public const string MigrateProjectsNotificationKey = @"MigrateProjectsNotificationKey";
        public const string GenerateTargetFilesNotificationKey = @"GenerateTargetFilesNotificationGroup";
        public const string CompleteProjectNotificationKey = @"CompleteProjectNotificationKey";
        public const string ProjectSettingsNotificationKey = @"ProjectSettingsNotificationKey";
        public const string RefreshProjectsNotificationKey = @"RefreshProjectsNotificationKey";
    }
}
