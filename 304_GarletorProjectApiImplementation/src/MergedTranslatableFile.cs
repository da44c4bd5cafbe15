using System;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A translatable file made of other translatable files of the project, its child files (which stay in the
    /// project): the conversion makes one bilingual file of their content, file section after file section, in the
    /// order of the children. Split, each child takes its file section as its own bilingual file; unsplit, the
    /// children's bilingual files make the merged file's again.
    /// </summary>
    public class MergedTranslatableFile : TranslatableFile, IMergedTranslatableFile
    {
        internal MergedTranslatableFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }

        public MergeState MergeState
        {
            get { return (MergeState)Enum.Parse(typeof(MergeState), XmlLanguageFile.MergeState.ToString()); }
        }

        public ITranslatableFile[] ChildFiles
        {
            get { return XmlLanguageFile.ChildFiles.Select(c => ProjectImpl.GetProjectFile(c.LanguageFileGuid)).OfType<ITranslatableFile>().ToArray(); }
            set { XmlLanguageFile.ChildFiles = value.Select(f => new Xml.LanguageFileRef { LanguageFileGuid = f.Guid }).ToList(); }
        }

        /// <summary>
        /// Until it is converted the merged file has no file of its own: its path is that of the file of its name in
        /// its language's folder, where the conversion writes it.
        /// </summary>
        public override string LocalFilePath
        {
            get { return base.LocalFilePath ?? Path.Combine(ProjectImpl.GetLanguageFolder(Language, PathInProject), Filename); }
        }

        internal bool HasChildFile(Guid languageFileGuid)
        {
            return XmlLanguageFile.ChildFiles.Any(c => c.LanguageFileGuid == languageFileGuid);
        }

        /// <summary>
        /// Writes each file section of the merged bilingual file as a bilingual file of its own, which the child file
        /// of its place takes.
        /// </summary>
        public void Split()
        {
            ITranslatableFile[] childFiles = ChildFiles;
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string[] paths = childFiles.Select((f, i) => Path.Combine(Path.Combine(folder, i.ToString()), f.Filename + EnumConvert.BilingualFileExtension)).ToArray();
            try
            {
                for (int i = 0; i < paths.Length; i++)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(paths[i]));
                    IMultiFileConverter converter = CreateConverter(new[] { LocalFilePath }, paths[i]);
                    converter.AddBilingualProcessor(new FileSectionFilter(i));
                    converter.Parse();
                }
                Split(paths);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Each child file takes the file of its place as its new version.
        /// </summary>
        public void Split(string[] childFilePaths)
        {
            ITranslatableFile[] childFiles = ChildFiles;
            for (int i = 0; i < childFiles.Length; i++)
            {
                childFiles[i].UploadNewVersion(childFilePaths[i], null);
            }
            XmlLanguageFile.MergeState = Xml.MergeState.Split;
            XmlLanguageFile.MergeStateSpecified = true;
        }

        /// <summary>
        /// Joins the child files' bilingual files, in their order, into the merged file's new version.
        /// </summary>
        public void UnSplit()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string path = Path.Combine(folder, CurrentFilename);
            Directory.CreateDirectory(folder);
            try
            {
                CreateConverter(ChildFiles.Select(f => f.LocalFilePath).ToArray(), path).Parse();
                UploadNewVersion(path, null);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
            XmlLanguageFile.MergeState = Xml.MergeState.Merged;
            XmlLanguageFile.MergeStateSpecified = true;
        }

        /// <summary>
        /// A converter of bilingual files into one, in the file's languages, as the tasks convert the project's files.
        /// </summary>
        private IMultiFileConverter CreateConverter(string[] bilingualFilePaths, string outputPath)
        {
            IFileTypeManager manager = ProjectImpl.FileTypeConfiguration.FilterManager;
            manager.SettingsBundle = ProjectImpl.Settings;
            IMultiFileConverter converter = manager.GetConverterToDefaultBilingual(bilingualFilePaths, outputPath, IsSource ? null : Language, null, null);
            FileTypeSupportUtil.ResolveLanguages(converter, ProjectImpl.SourceLanguage, null);
            return converter;
        }

        /// <summary>
        /// Hands on the content of one file section of the document (counted from 0) and drops the others'.
        /// </summary>
        private sealed class FileSectionFilter : AbstractBilingualContentProcessor
        {
            private readonly int _section;
            private int _current;
            private IFileProperties _fileProperties;

            public FileSectionFilter(int section)
            {
                _section = section;
            }

            public override void SetFileProperties(IFileProperties fileInfo)
            {
                _fileProperties = fileInfo;
                if (_current == _section)
                {
                    base.SetFileProperties(fileInfo);
                }
            }

            public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
            {
                if (_current == _section)
                {
                    base.ProcessParagraphUnit(paragraphUnit);
                }
            }

            public override void FileComplete()
            {
                if (_current == _section)
                {
                    base.FileComplete();
                }
                if (_fileProperties.IsEndOfFileSection())
                {
                    _current++;
                }
            }
        }
    }
}
