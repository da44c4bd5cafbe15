/*
 * Wraps one project file for a package and sets its purpose from the file's role: a Reference role
 * gives FilePurpose.Reference, every other role gives Translatable. Package is set only through
 * SetPackage, which the owning package's file list calls.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Packaging
{
    public class ProjectPackageFileData : IProjectPackageFileData
    {
        public ProjectPackageFileData(IProjectFile projectFile)
        {
            ProjectFile = projectFile;
            FilePurpose = (ProjectFile.FileRole == FileRole.Reference ? FilePurpose.Reference : FilePurpose.Translatable);
        }

        public IProjectPackageData Package { get; private set; }

        internal void SetPackage(IProjectPackageData package)
        {
            Package = package;
        }        

        public IProjectFile ProjectFile { get; }

        public ITranslatableFile TranslatableFile => ProjectFile as ITranslatableFile;

        public FilePurpose FilePurpose { get; set; }

        public ITaskFile ParentTaskFile { get; set; }
    }
}
