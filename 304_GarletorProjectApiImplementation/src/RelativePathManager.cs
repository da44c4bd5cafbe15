namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Keeps the paths of translation memories and termbases relative to a project's folder.
    /// </summary>
    public class RelativePathManager : IRelativePathManager
    {
        private readonly IProjectPathUtil _pathUtil;

        public RelativePathManager(string basePath, IProjectPathUtil pathUtil)
        {
            BasePath = basePath;
            _pathUtil = pathUtil;
        }

        public string BasePath { get; private set; }

        public string MakeRelativePath(string tmFilePath)
        {
            return _pathUtil.MakeRelativePath(tmFilePath, BasePath);
        }

        public string MakeAbsolutePath(string tmFilePath)
        {
            return _pathUtil.MakeAbsolutePath(tmFilePath, BasePath);
        }
    }
}
