namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Converts the purposes of task files between the API and the project file, which knows a
    /// file a task works on and a file a task only refers to.
    /// </summary>
    internal static class TaskFilePurposes
    {
        public static Xml.TaskFilePurpose ToXml(FilePurpose purpose)
        {
            switch (purpose)
            {
                case FilePurpose.Translatable:
                case FilePurpose.WorkFile:
                case FilePurpose.Localize:
                    return Xml.TaskFilePurpose.WorkFile;
                case FilePurpose.Reference:
                    return Xml.TaskFilePurpose.ReferenceFile;
                default:
                    return Xml.TaskFilePurpose.Invalid;
            }
        }

        public static FilePurpose ToApi(Xml.TaskFilePurpose purpose)
        {
            switch (purpose)
            {
                case Xml.TaskFilePurpose.WorkFile:
                    return FilePurpose.Translatable;
                case Xml.TaskFilePurpose.ReferenceFile:
                    return FilePurpose.Reference;
                default:
                    return FilePurpose.Invalid;
            }
        }
    }
}
