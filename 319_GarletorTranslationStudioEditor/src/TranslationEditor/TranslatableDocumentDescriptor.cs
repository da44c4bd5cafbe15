/*
 * Describes a translatable document, one project file or several opened merged, so that it can be
 * opened, compared with other documents and kept in the recent documents list. The constructors
 * take live project files, while ReadXml restores only the project and file ids, the workflow
 * stage, the codepage and the paths. On first access, TranslatableFiles looks the files up in
 * their project through the project management service and keeps the result. Unload drops the
 * files but keeps their paths, so the name and description still work. The confirmation levels and
 * the editor configuration follow the workflow stage, and the project and language values come
 * from the first file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// Describes a translatable document: the project files it is made of (one, or several opened merged), the
    /// workflow stage it is edited in and the codepage its files were opened with. A descriptor read back from the
    /// recent documents list knows its project and files by id only and finds them when they are first asked for.
    /// </summary>
    public class TranslatableDocumentDescriptor : ITranslatableDocumentDescriptor
    {
        /// <summary>
        /// Null after the parameterless constructor; FilterManager then asks the plugin manager for
        /// a provider.
        /// </summary>
        private readonly IDefaultFilterManagerProvider _filterManagerProvider;
        /// <summary>
        /// Null after the parameterless constructor, hence every use goes through the
        /// null-conditional operator.
        /// </summary>
        private readonly ILogger _log;
        /// <summary>
        /// Null means not looked up yet; an empty array means the lookup failed and is kept, so it
        /// is not retried until Unload or ReadXml sets this back to null.
        /// </summary>
        private ITranslatableFile[] _translatableFiles;
        private Guid _projectGuid;
        /// <summary>
        /// Starts empty so Id and WriteXml work on a descriptor that was never filled.
        /// </summary>
        private Guid[] _fileGuids = new Guid[0];
        /// <summary>
        /// Paths kept apart from the files, so Name, Description and WriteXml still have them while
        /// the files are unresolved.
        /// </summary>
        private string[] _filePaths;
        private WorkflowStage _workflowStage;
        /// <summary>
        /// May be null: two constructors pass none, and ReadXml sets null for an empty attribute.
        /// </summary>
        private Codepage _originalCodepage;

        /// <summary>
        /// For the recent documents list, which reads the descriptor back with <see cref="ReadXml"/>.
        /// </summary>
        public TranslatableDocumentDescriptor()
        {
        }

        /// <summary>
        /// A single file is always opened in the Translation stage.
        /// </summary>
        public TranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile translatableFile,
            Codepage codepage, ILogger<TranslatableDocumentDescriptor> log)
            : this(filterManagerProvider, new[] { translatableFile }, codepage, WorkflowStage.Translation, log)
        {
        }

        /// <summary>
        /// Merged files opened without a codepage leave it null.
        /// </summary>
        public TranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile[] translatableFiles,
            WorkflowStage workflowStage, ILogger<TranslatableDocumentDescriptor> log)
            : this(filterManagerProvider, translatableFiles, null, workflowStage, log)
        {
        }

        public TranslatableDocumentDescriptor(IDefaultFilterManagerProvider filterManagerProvider, ITranslatableFile[] translatableFiles,
            Codepage codepage, WorkflowStage workflowStage, ILogger<TranslatableDocumentDescriptor> log)
        {
            // Also guards the read of translatableFiles[0] below.
            if (translatableFiles == null || translatableFiles.Length == 0)
            {
                throw new ArgumentException("A translatable document is made of at least one file.", nameof(translatableFiles));
            }
            _filterManagerProvider = filterManagerProvider;
            _log = log;
            _translatableFiles = translatableFiles;
            // The project id comes from the first file only; the other files' projects are not
            // checked.
            _projectGuid = translatableFiles[0].Project.Guid;
            // Ids are kept in the opening order, which Id, WriteXml and ResolveTranslatableFiles
            // all reproduce.
            _fileGuids = translatableFiles.Select(file => file.Guid).ToArray();
            _originalCodepage = codepage;
            _workflowStage = workflowStage;
        }

        public event EventHandler DescriptionChanged;
        public event EventHandler FilePathChanged;
        public event EventHandler RecentDocumentsTextChanged;
        public event EventHandler SourceLanguageChanged;
        public event EventHandler TargetLanguageChanged;
        public event EventHandler NameChanged;
        public event EventHandler IconChanged;

        /// <summary>
        /// The files in the order they were opened; a descriptor read from the recent documents list finds them in its
        /// project (empty when the project or a file is gone).
        /// </summary>
        public ITranslatableFile[] TranslatableFiles
        {
            get
            {
                // Only the first read triggers a lookup; later reads return the kept array, even
                // an empty one.
                if (_translatableFiles == null)
                {
                    _translatableFiles = ResolveTranslatableFiles();
                }
                return _translatableFiles;
            }
        }

        /// <summary>
        /// Reads the field only and never triggers a lookup, so it is false both before the first
        /// lookup and after a failed one.
        /// </summary>
        public bool TranslatableFileResolved => _translatableFiles != null && _translatableFiles.Length > 0;

        /// <summary>
        /// Unlike TranslatableFileResolved, this triggers a lookup, so every member built on it may
        /// reach the project management service.
        /// </summary>
        private ITranslatableFile FirstFile => TranslatableFiles.FirstOrDefault();

        /// <summary>
        /// Built from ids alone, e.g. project P with files A and B gives "P:A,B"; the same files in
        /// another order give a different Id.
        /// </summary>
        public string Id => _projectGuid + ":" + string.Join(",", _fileGuids.Select(guid => guid.ToString()));

        public string Name
        {
            get
            {
                // Unresolved, the name is built from the kept paths, e.g. "C:\work\a.xlf" and
                // "C:\work\b.xlf" give "a.xlf, b.xlf".
                if (!TranslatableFileResolved)
                {
                    return _filePaths == null ? string.Empty : string.Join(", ", _filePaths.Select(Path.GetFileName));
                }
                return string.Join(", ", TranslatableFiles.Select(file => file.Filename));
            }
        }

        /// <summary>
        /// One path per line; empty when there are no paths.
        /// </summary>
        public string Description => string.Join(Environment.NewLine, FilePaths ?? new string[0]);

        public Icon Icon => ImageResources.Document;

        public string[] FilePaths
        {
            get
            {
                // Filled from the files once; later reads and the setter's value win over the
                // files.
                if (_filePaths == null && TranslatableFileResolved)
                {
                    _filePaths = TranslatableFiles.Select(file => file.LocalFilePath).ToArray();
                }
                return _filePaths;
            }
            set
            {
                _filePaths = value;
                // The setter raises these four events in this order; the language and icon events
                // are raised only by the On methods below.
                FilePathChanged?.Invoke(this, EventArgs.Empty);
                DescriptionChanged?.Invoke(this, EventArgs.Empty);
                RecentDocumentsTextChanged?.Invoke(this, EventArgs.Empty);
                NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Needs the files already resolved, and every path, even one set by the setter, must exist
        /// on disk.
        /// </summary>
        public bool IsValid => TranslatableFileResolved && FilePaths.All(File.Exists);

        public string DocumentTabText => Name;

        public string RecentDocumentsText => Description;

        public WorkflowStage WorkflowStage => _workflowStage;

        /// <summary>
        /// The level a confirmed segment gets in the document's workflow stage.
        /// </summary>
        public ConfirmationLevel ConfirmedConfirmationLevel
        {
            get
            {
                // Review and SignOff have their own levels; Translation and any other stage fall
                // to the default.
                switch (_workflowStage)
                {
                    case WorkflowStage.Review:
                        return ConfirmationLevel.ApprovedTranslation;
                    case WorkflowStage.SignOff:
                        return ConfirmationLevel.ApprovedSignOff;
                    default:
                        return ConfirmationLevel.Translated;
                }
            }
        }

        /// <summary>
        /// The level a rejected segment gets in the document's workflow stage; a translator has no one's work to
        /// reject, so in translation it is a draft.
        /// </summary>
        public ConfirmationLevel RejectedConfirmationLevel
        {
            get
            {
                // Mirrors ConfirmedConfirmationLevel stage by stage.
                switch (_workflowStage)
                {
                    case WorkflowStage.Review:
                        return ConfirmationLevel.RejectedTranslation;
                    case WorkflowStage.SignOff:
                        return ConfirmationLevel.RejectedSignOff;
                    default:
                        return ConfirmationLevel.Draft;
                }
            }
        }

        /// <summary>
        /// The editor view's layout for the workflow stage (the ids of the editor view's configurations).
        /// </summary>
        public string Configuration
        {
            get
            {
                // Same stage split as the confirmation levels.
                switch (_workflowStage)
                {
                    case WorkflowStage.Review:
                        return "EditorView_ReviewConfiguration";
                    case WorkflowStage.SignOff:
                        return "EditorView_SignOffConfiguration";
                    default:
                        return "EditorView_TranslationConfiguration";
                }
            }
        }

        /// <summary>
        /// Null when the files cannot be found.
        /// </summary>
        public IProject Project => FirstFile?.Project;

        public ILanguageDirection LanguageDirection => FirstFile?.LanguageDirection;

        /// <summary>
        /// The settings of the file's language direction, which fall back to the project's.
        /// </summary>
        public ISettingsBundle Settings => LanguageDirection?.Settings ?? Project?.Settings;

        public Codepage OriginalCodepage => _originalCodepage;

        public bool IsSource => FirstFile != null && FirstFile.IsSource;

        public Language Language => FirstFile?.Language;

        /// <summary>
        /// A source file's own language is the source; for a target file the project's source
        /// language is used.
        /// </summary>
        public Language SourceLanguage => FirstFile == null ? null : (FirstFile.IsSource ? FirstFile.Language : Project.SourceLanguage);

        /// <summary>
        /// A source file has no target language.
        /// </summary>
        public Language TargetLanguage => FirstFile == null || FirstFile.IsSource ? null : FirstFile.Language;

        /// <summary>
        /// The project's file type manager, set up with the project's file types; without a project the program's
        /// default one.
        /// </summary>
        public IFileTypeManager FilterManager
        {
            get
            {
                // The project's file type manager wins over the default one.
                var manager = Project?.FileTypeConfiguration?.FilterManager;
                if (manager != null)
                {
                    return manager;
                }
                // A provider given to the constructor wins; otherwise the plugin manager is asked.
                var provider = _filterManagerProvider ?? StudioPluginManager.Resolve<IDefaultFilterManagerProvider>();
                return provider?.DefaultFilterManager;
            }
        }

        /// <summary>
        /// Lets go of the files, so a descriptor kept in the recent documents list finds them again in their project
        /// the next time they are asked for.
        /// </summary>
        public void Unload()
        {
            // When nothing is held, there is nothing to keep and the state stays as it is.
            if (_translatableFiles != null)
            {
                // Reading FilePaths while the files are still held fills the paths from them;
                // assigning the field, not the property, raises no events.
                _filePaths = FilePaths;
                _translatableFiles = null;
            }
        }

        public bool IsSameDocument(string filePath)
        {
            // Paths are compared as full paths, ignoring case.
            if (string.IsNullOrEmpty(filePath) || FilePaths == null)
            {
                return false;
            }
            string fullPath = Path.GetFullPath(filePath);
            if (FilePaths.Any(path => string.Equals(Path.GetFullPath(path), fullPath, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            // A file opened from its original (native) path is the same document as its bilingual version.
            return TranslatableFileResolved && TranslatableFiles.Any(file =>
            {
                string original = file.GetOriginalFilePath();
                return !string.IsNullOrEmpty(original) && string.Equals(Path.GetFullPath(original), fullPath, StringComparison.OrdinalIgnoreCase);
            });
        }

        public bool IsSameDocument(IDocumentDescriptor existingDocumentDescriptor)
        {
            // A matching Id means the same project and the same files in the same order; otherwise
            // shared paths decide.
            if (existingDocumentDescriptor is TranslatableDocumentDescriptor other && other.Id == Id)
            {
                return true;
            }
            return GetMatchingFiles(existingDocumentDescriptor).Length > 0;
        }

        public string[] GetMatchingFiles(IDocumentDescriptor existingDocumentDescriptor)
        {
            // Either side without paths shares nothing with the other.
            if (existingDocumentDescriptor?.FilePaths == null || FilePaths == null)
            {
                return new string[0];
            }
            // Returns this descriptor's paths that also appear in the other one, in this
            // descriptor's order.
            return FilePaths.Where(path => existingDocumentDescriptor.FilePaths.Any(other =>
                string.Equals(Path.GetFullPath(other), Path.GetFullPath(path), StringComparison.OrdinalIgnoreCase))).ToArray();
        }

        public void OnSourceLanguageChanged()
        {
            SourceLanguageChanged?.Invoke(this, EventArgs.Empty);
        }

        public void OnTargetLanguageChanged()
        {
            TargetLanguageChanged?.Invoke(this, EventArgs.Empty);
        }

        public void OnIconChanged()
        {
            IconChanged?.Invoke(this, EventArgs.Empty);
        }

        private ITranslatableFile[] ResolveTranslatableFiles()
        {
            // Either the service or its projects provider may be missing, which counts as a
            // missing project.
            var projectManagementService = StudioPluginManager.Resolve<IProjectManagementService>();
            var project = projectManagementService?.ProjectsProvider?.GetProject(_projectGuid);
            if (project == null)
            {
                _log?.LogWarning("The project {0} of a recent document is gone.", _projectGuid);
                return new ITranslatableFile[0];
            }
            // Only project files whose ids are listed and that are translatable files are kept.
            var files = project.GetProjectFiles(file => _fileGuids.Contains(file.Guid)).OfType<ITranslatableFile>().ToList();
            // One missing file makes the whole document unresolved; a repeated id also makes the
            // counts differ.
            if (files.Count != _fileGuids.Length)
            {
                return new ITranslatableFile[0];
            }
            // In the order the document had them.
            return _fileGuids.Select(guid => files.First(file => file.Guid == guid)).ToArray();
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            reader.MoveToContent();
            // ProjectGuid, FileGuids and WorkflowStage must be present and well-formed; the Guid
            // constructor and Enum.Parse throw otherwise.
            _projectGuid = new Guid(reader.GetAttribute("ProjectGuid"));
            // Empty entries are dropped, e.g. "A,,B" gives two ids.
            _fileGuids = reader.GetAttribute("FileGuids").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(guid => new Guid(guid)).ToArray();
            _workflowStage = (WorkflowStage)Enum.Parse(typeof(WorkflowStage), reader.GetAttribute("WorkflowStage"));
            string codepage = reader.GetAttribute("Codepage");
            _originalCodepage = string.IsNullOrEmpty(codepage) ? null : new Codepage(codepage);
            string paths = reader.GetAttribute("FilePaths");
            // Splits on the same '|' that WriteXml joins with.
            _filePaths = string.IsNullOrEmpty(paths) ? null : paths.Split('|');
            // Drops any files held before, so the next access looks them up by the ids just read.
            _translatableFiles = null;
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes attributes only; the caller opens and closes the element.
            writer.WriteAttributeString("ProjectGuid", _projectGuid.ToString());
            writer.WriteAttributeString("FileGuids", string.Join(",", _fileGuids.Select(guid => guid.ToString())));
            writer.WriteAttributeString("WorkflowStage", _workflowStage.ToString());
            // An invalid or missing codepage is written empty, and ReadXml turns it back into
            // null.
            writer.WriteAttributeString("Codepage", _originalCodepage != null && _originalCodepage.IsValid ? _originalCodepage.Name : string.Empty);
            // Reading FilePaths may fill the paths from resolved files before they are written.
            writer.WriteAttributeString("FilePaths", FilePaths == null ? string.Empty : string.Join("|", FilePaths));
        }

        #endregion
    }
}
