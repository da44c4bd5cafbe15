/*
 * The framework drives this writer. InitializeSettings stores the settings in the shared
 * WriterContext. SetFileProperties sets the source and target cultures, configures the message bus
 * once and loads the original diagram. Then ProcessParagraphUnit writes each unit into that
 * diagram, and FileComplete adds the comments, saves the file and drops the diagram.
 * SetFileProperties must come before any ProcessParagraphUnit, and SetOutputProperties must come
 * before FileComplete, or a null field is used.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Autofac;
using Aspose.Diagram;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer;
using Garletor.FileTypeSupport.Filters.Visio.Services.Writer.Comments;
using Garletor.FileTypeSupport.Filters.Visio.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Writer
{
    /// <summary>
    /// Writes the translated drawing: the original is loaded again, each paragraph unit is written into the place
    /// its metadata names (see <see cref="WriterService"/>), the comments made on the translation are added and the
    /// drawing is saved in the format of the output file's extension.
    /// </summary>
    internal class VisioWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware
    {
        /// <summary>
        /// This ID marks the dependency file that GetOriginalFilePath looks for first.
        /// </summary>
        public const string DependencyFileId = "Visio.DependencyFileId";

        private readonly IFrameworkContainer _frameworkContainer;
        private readonly WriterContext _writerContext;
        private readonly WriterService _writerService;
        private readonly CommentsProcessor _commentsProcessor;
        private readonly IMessageBus _messageBus;
        private readonly WriterMessageBusConfigurator _messageBusConfigurator;
        /// <summary>
        /// This flag keeps the message bus from being configured a second time if SetFileProperties
        /// is called again on the same instance.
        /// </summary>
        private bool _messageBusConfigured;

        /// <summary>
        /// These fields are protected, so subclasses that override ProcessParagraphUnit or
        /// FileComplete can reach them.
        /// </summary>
        protected INativeOutputFileProperties _outputFileProperties;
        protected Diagram _diagramDocument;

        public VisioWriter(IComponentContext componentContext)
        {
            // All services come from one component context, which is how the writer service and
            // the comments processor see the same WriterContext.
            _frameworkContainer = componentContext.Resolve<IFrameworkContainer>();
            _writerContext = componentContext.Resolve<WriterContext>();
            _writerService = componentContext.Resolve<WriterService>();
            _commentsProcessor = componentContext.Resolve<CommentsProcessor>();
            _messageBus = componentContext.Resolve<IMessageBus>();
            _messageBusConfigurator = componentContext.Resolve<WriterMessageBusConfigurator>();
        }

        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            // The settings are always replaced with defaults first. Stored values are applied only
            // when the bundle holds this configuration's group, so a null bundle leaves the
            // defaults in place.
            _writerContext.Settings = new VisioSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _writerContext.Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            _outputFileProperties = properties;
            // The output properties are also handed to the framework container.
            _frameworkContainer.OutputFileProperties = properties;
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            var conversionProperties = fileInfo.FileConversionProperties;
            _writerContext.SourceLanguageCultureInfo = GetCultureInfo(conversionProperties.SourceLanguage);
            // With no target language, the target culture falls back to the source language. When
            // that is null too, GetCultureInfo gives the invariant culture.
            _writerContext.TargetLanguageCultureInfo = GetCultureInfo(conversionProperties.TargetLanguage ?? conversionProperties.SourceLanguage);
            if (!_messageBusConfigured)
            {
                // The bus is configured before any paragraph is processed, because
                // ProcessParagraphUnit publishes through it.
                _messageBusConfigurator.Configure(_messageBus);
                _messageBusConfigured = true;
            }

            // This reloads the original drawing, so the translation is written into a copy of its
            // full content. GetOriginalFilePath throws when no original can be found.
            _diagramDocument = new Diagram(GetOriginalFilePath(conversionProperties));
        }

        public virtual void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            // The diagram must already be loaded by SetFileProperties and not yet dropped by
            // FileComplete.
            _writerService.WriteContent(paragraphUnit, _diagramDocument);
        }

        public virtual void FileComplete()
        {
            try
            {
                // Comments are written before saving, so their annotations and reviewers end up in
                // the output file.
                _commentsProcessor.WriteComments(_diagramDocument);
                var outputFilePath = _outputFileProperties.OutputFilePath;
                // The format comes from the lowercased extension. For example, "Out.VSDX" gives
                // ".vsdx".
                _diagramDocument.Save(outputFilePath, new ExtensionToAsposeFormatMapper().MapFormat(Path.GetExtension(outputFilePath).ToLowerInvariant()));
            }
            finally
            {
                // The diagram is dropped even if saving throws. A later ProcessParagraphUnit or
                // FileComplete then needs a new SetFileProperties first.
                DisposeDiagramDocument();
            }
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            DisposeDiagramDocument();
        }

        protected void DisposeDiagramDocument()
        {
            // This only clears the reference; Dispose and FileComplete both come here.
            _diagramDocument = null;
        }

        private static CultureInfo GetCultureInfo(Language language)
        {
            // A null language, or a language without a culture, gives the invariant culture.
            return language?.CultureInfo ?? CultureInfo.InvariantCulture;
        }

        private static string GetOriginalFilePath(IPersistentFileConversionProperties conversionProperties)
        {
            // The lookup order is the dependency's current path, then the dependency's original
            // path, then the conversion's original path; if none of these exists, it throws.
            var dependency = conversionProperties.DependencyFiles.FirstOrDefault(file => file.Id == DependencyFileId);
            if (dependency != null)
            {
                // The current copy is tried first because it is checked through FileExists rather
                // than File.Exists on a path.
                if (dependency.FileExists)
                {
                    return dependency.CurrentFilePath;
                }

                if (File.Exists(dependency.OriginalFilePath))
                {
                    return dependency.OriginalFilePath;
                }
            }

            if (File.Exists(conversionProperties.OriginalFilePath))
            {
                return conversionProperties.OriginalFilePath;
            }

            // The exception carries the conversion's original path, even when a dependency entry
            // was also tried.
            throw new FileNotFoundException("The original Visio file was not found.", conversionProperties.OriginalFilePath);
        }
    }
}
