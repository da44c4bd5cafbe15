namespace Garletor.ProjectApi.AutomaticTasks
{
    /// <summary>
    /// The element and attribute names every task report shares; the report stylesheets read them.
    /// A report's own names are added by a class deriving from this one.
    /// </summary>
    public class TaskReportXmlConstants
    {
        public const string Task = "task";
        public const string TaskInfo = "taskInfo";
        public const string TaskId = "taskId";
        public const string RunAt = "runAt";
        public const string RunTime = "runTime";
        public const string Project = "project";
        public const string Language = "language";
        public const string Customer = "customer";
        public const string TranslationProvider = "tm";
        public const string File = "file";
        public const string MergedFile = "mergedFile";
        public const string BatchTotal = "batchTotal";

        public const string Name = "name";
        public const string Number = "number";
        public const string DueDate = "dueDate";
        public const string Email = "email";
        public const string Lcid = "lcid";
        public const string Guid = "guid";

        public const string Segments = "segments";
        public const string Words = "words";
        public const string Characters = "characters";
        public const string Placeables = "placeables";
        public const string Tags = "tags";
    }
}
