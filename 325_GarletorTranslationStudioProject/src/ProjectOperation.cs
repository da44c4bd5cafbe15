namespace Garletor.TranslationStudio.ProjectManagement
{
    /// <summary>
    /// The ids of the project operations the project operations composer gives the projects, as their callers ask for
    /// them (<c>IProject.AllowsOperation</c>, <c>IProject.ExecuteOperation</c>).
    /// </summary>
    internal static class ProjectOperation
    {
        public const string RemoveFilesFromProjectOperation = "RemoveFilesFromProjectOperation";
    }
}
