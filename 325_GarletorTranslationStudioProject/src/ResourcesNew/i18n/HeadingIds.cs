namespace Garletor.TranslationStudio.ProjectManagement.ResourcesNew.i18n
{
    /// <summary>
    /// The ids of the manager view's file command groups the files view's commands go in or are placed by.
    /// </summary>
    internal static class HeadingIds
    {
        public const string ManagerViewOpenFileGroupId = "ManagerViewOpenFileGroupId";
        public const string ManagerViewBatchTasksGroupId = "ManagerViewBatchTasksGroupId";
        public const string ManagerViewRemoveFileGroupId = "ManagerViewRemoveFileGroupId";
        public const string ManagerViewUpdateFileGroupId = "ManagerViewUpdateFileGroupId";
        public const string ManagerViewRevertToXliffGroupId = "ManagerViewRevertToXliffGroupId";
        public const string ManagerViewOpenFileInCloudGroupId = "ManagerViewOpenFileInCloudGroupId";
    }
}
