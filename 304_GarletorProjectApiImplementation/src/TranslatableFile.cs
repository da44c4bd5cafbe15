using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation.Statistics;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A project file that is translated: a source file and, after the project is split into its
    /// target languages, one file for each target language.
    /// </summary>
    public class TranslatableFile : LocalizableFile, ITranslatableFile
    {
        internal TranslatableFile(Project project, Xml.ProjectFile xmlProjectFile, Xml.LanguageFile xmlLanguageFile)
            : base(project, xmlProjectFile, xmlLanguageFile)
        {
        }

        /// <summary>
        /// Native or bilingual, source or target, from the latest version's file name.
        /// </summary>
        public TaskFileType TaskFileType
        {
            get
            {
                bool bilingual = EnumConvert.IsBilingualFileName(CurrentFilename);
                if (IsSource)
                {
                    return bilingual ? TaskFileType.BilingualSource : TaskFileType.NativeSource;
                }
                return bilingual ? TaskFileType.BilingualTarget : TaskFileType.NativeTarget;
            }
        }

        ITranslatableFile ITranslatableFile.SourceLanguageFile
        {
            get { return (ITranslatableFile)SourceLanguageFile; }
        }

        ITranslatableFile[] ITranslatableFile.TargetLanguageFiles
        {
            get { return TargetLanguageFiles.OfType<ITranslatableFile>().ToArray(); }
        }

        public IAnalysisStatistics AnalysisStatistics
        {
            get
            {
                if (XmlLanguageFile.AnalysisStatistics == null)
                {
                    XmlLanguageFile.AnalysisStatistics = new Xml.AnalysisStatistics();
                }
                return new AnalysisStatistics(XmlLanguageFile.AnalysisStatistics, ProjectImpl.AnalysisBands);
            }
        }

        public IConfirmationStatistics ConfirmationStatistics
        {
            get
            {
                if (XmlLanguageFile.ConfirmationStatistics == null)
                {
                    XmlLanguageFile.ConfirmationStatistics = new Xml.ConfirmationStatistics();
                }
                return new ConfirmationStatistics(XmlLanguageFile.ConfirmationStatistics);
            }
        }

        /// <summary>
        /// The quality assessment a reviewer gave the file (its document category, result and
        /// comment); null when it has none.
        /// </summary>
        public Xml.TQAData TQAData
        {
            get { return XmlLanguageFile.TQAData; }
        }

        /// <summary>
        /// The bilingual reference file of this file's language.
        /// </summary>
        public IBilingualReferenceFile BilingualReferenceFile
        {
            get { return GetBilingualReferenceFile(Language); }
            set
            {
                RemoveBilingualReferenceFile(Language);
                if (value != null)
                {
                    XmlProjectFile.PreviousBilingualFiles.Add(new Xml.PreviousBilingualFile
                    {
                        TargetLanguageCode = Language.IsoAbbreviation,
                        PhysicalPath = ProjectImpl.MakeRelativePath(value.LocalFilePath)
                    });
                }
            }
        }

        /// <summary>
        /// The merged file this file is a child of (the latest of <see cref="MergedFileHistory"/>); null when it is
        /// merged into none.
        /// </summary>
        public IMergedTranslatableFile MergedFile
        {
            get { return MergedFileHistory.LastOrDefault(); }
        }

        /// <summary>
        /// The project's merged files that hold this file among their child files, in the order they were made.
        /// </summary>
        public IMergedTranslatableFile[] MergedFileHistory
        {
            get { return ProjectImpl.AllFiles().OfType<MergedTranslatableFile>().Where(m => m.HasChildFile(Guid)).ToArray(); }
        }

        public IBilingualReferenceFile GetBilingualReferenceFile(Language targetLanguage)
        {
            Xml.PreviousBilingualFile previous = XmlProjectFile.PreviousBilingualFiles.FirstOrDefault(p =>
                string.Equals(p.TargetLanguageCode, targetLanguage.IsoAbbreviation, StringComparison.OrdinalIgnoreCase));
            if (previous == null)
            {
                return null;
            }
            Xml.ProjectFile referenceXml = new Xml.ProjectFile { Guid = XmlProjectFile.Guid, Name = Path.GetFileName(previous.PhysicalPath), Path = XmlProjectFile.Path };
            Xml.LanguageFile referenceLanguageFile = new Xml.LanguageFile { Guid = XmlLanguageFile.Guid, LanguageCode = previous.TargetLanguageCode };
            referenceLanguageFile.FileVersions.Add(new Xml.FileVersion { FileName = referenceXml.Name, PhysicalPath = previous.PhysicalPath, VersionNumber = 1 });
            return new BilingualReferenceFile(ProjectImpl, referenceXml, referenceLanguageFile);
        }

        public void RemoveBilingualReferenceFile(Language targetLanguage)
        {
            XmlProjectFile.PreviousBilingualFiles.RemoveAll(p =>
                string.Equals(p.TargetLanguageCode, targetLanguage.IsoAbbreviation, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The latest version that is a bilingual file; null when there is none.
        /// </summary>
        public IFileRevision GetMostRecentBilingualRevision()
        {
            return Revisions.LastOrDefault(r => r.IsBilingual);
        }

        /// <summary>
        /// Makes the latest bilingual version the latest version again.
        /// </summary>
        public void RevertToSDLXLIFF()
        {
            IFileRevision bilingual = GetMostRecentBilingualRevision();
            if (bilingual == null)
            {
                throw new ProjectApiException("The file " + FilenameInProject + " has no bilingual version to go back to.");
            }
            if (bilingual.RevisionNumber != LatestRevision.RevisionNumber)
            {
                RollbackToVersion(bilingual);
            }
        }

        /// <summary>
        /// The path of the first version of the source file, the file that was added to the
        /// project.
        /// </summary>
        public string GetOriginalFilePath()
        {
            LanguageFile source = (LanguageFile)SourceLanguageFile;
            IFileRevision first = source.Revisions.FirstOrDefault();
            return first == null ? null : first.LocalFilePath;
        }
    }
}
