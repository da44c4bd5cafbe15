/*
 * Turns a Visio file into bilingual output. Settings and file properties arrive first.
 * StartOfInput wires the framework container to this component's output, reporter and factories,
 * and connects the consumers to the bus. A single ParseNext then loads the drawing, counts page
 * shapes for progress, walks it and closes the output. SetFileProperties must run before
 * ParseNext, which reads the input path from the stored properties.
 */
using System;
using Autofac;
using Aspose.Diagram;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Visio.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Messaging.MessageBus;
using Garletor.FileTypeSupport.Filters.Visio.Services;
using Garletor.FileTypeSupport.Filters.Visio.Services.Parser;
using Garletor.FileTypeSupport.Filters.Visio.Settings;
using Garletor.FileTypeSupport.Filters.Visio.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Parser
{
    /// <summary>
    /// Reads a Visio drawing in one pass: the drawing is loaded and walked (see <see cref="DiagramTraverser"/>),
    /// its parts published on the message bus for the consumers that make paragraph units of them. The drawing is
    /// kept as a dependency file for the writer.
    /// </summary>
    internal class VisioParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IProgressReporter
    {
        private readonly IFrameworkContainer _frameworkContainer;
        private readonly IMessageBus _messageBus;
        private readonly ParserMessageBusConfigurator _messageBusConfigurator;
        private readonly VisioParserContext _parserContext;
        private readonly DiagramTraverser _diagramTraverser;
        private IFileProperties _fileProperties;
        /// <summary>
        /// Total shapes on all pages, nested group members included, and how many have been
        /// reported so far; ParseNext sets both to zero before the walk.
        /// </summary>
        private int _numberOfShapes;
        private int _numberOfShapesRead;

        public VisioParser(IComponentContext componentContext)
        {
            _frameworkContainer = componentContext.Resolve<IFrameworkContainer>();
            _messageBus = componentContext.Resolve<IMessageBus>();
            _messageBusConfigurator = componentContext.Resolve<ParserMessageBusConfigurator>();
            _parserContext = componentContext.Resolve<VisioParserContext>();
            _diagramTraverser = componentContext.Resolve<DiagramTraverser>();
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        /// <summary>
        /// Settings start from defaults on every call. The bundle overrides them only when it holds
        /// a group for this configuration ID, so a null bundle or a missing group leaves the
        /// defaults.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            _parserContext.Settings = new VisioSettings();
            if (settingsBundle != null && settingsBundle.ContainsSettingsGroup(configurationId))
            {
                _parserContext.Settings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            }
        }

        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            _parserContext.SourceLanguage = properties.FileConversionProperties.SourceLanguage;

            var inputFile = properties.FileConversionProperties.InputFilePath;
            var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(inputFile);
            // The ID is the writer's own constant, so parser and writer name the same dependency
            // file.
            dependencyFile.Id = VisioWriter.DependencyFileId;
            dependencyFile.OriginalFilePath = inputFile;
            dependencyFile.ExpectedUsage = DependencyFileUsage.Final;
            properties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
        }

        public void StartOfInput()
        {
            // These are delegates, not values: each reads its property when invoked, so consumers
            // see whatever Output or factory is set at that moment, even one set after this call.
            _frameworkContainer.Output = () => Output;
            _frameworkContainer.MessageReporter = () => MessageReporter;
            _frameworkContainer.ItemFactory = () => ItemFactory;
            _frameworkContainer.PropertiesFactory = () => PropertiesFactory;
            _frameworkContainer.FileProperties = () => _fileProperties;
            _frameworkContainer.ProgressReporter = this;
            // Consumers are attached here rather than in the constructor, once per StartOfInput
            // call.
            _messageBusConfigurator.Configure(_messageBus);
        }

        public bool ParseNext()
        {
            // Output is initialized and given the file properties before the walk, in which
            // consumers may send paragraph units to it.
            Output.Initialize(DocumentProperties);
            Output.SetFileProperties(_fileProperties);

            var diagram = new Diagram(_fileProperties.FileConversionProperties.InputFilePath);
            _numberOfShapes = 0;
            _numberOfShapesRead = 0;
            // Counting recurses into groups, so nested shapes count toward the total just as they
            // are reported during the walk.
            foreach (Page page in diagram.Pages)
            {
                _numberOfShapes += CountShapes(page.Shapes);
            }

            _diagramTraverser.Traverse(diagram);

            Output.FileComplete();
            Output.Complete();
            // Returning false means nothing is left to parse: the whole file is read in this one
            // call.
            return false;
        }

        /// <summary>
        /// Progress counts the shapes of the pages; the shapes of masters read after them keep it at its end.
        /// </summary>
        public void ReportProgressForCurrentShape()
        {
            _numberOfShapesRead++;
            // Integer percent. With 8 page shapes, the 3rd read gives 3*100/8 = 37. Math.Min holds
            // it at 100 once master shapes push the count past the total, and a drawing with no
            // page shapes reports 100 at once.
            var percent = _numberOfShapes == 0 ? 100 : Math.Min(100, _numberOfShapesRead * 100 / _numberOfShapes);
            // The percent stays within 0 to 100, so it fits the byte the event takes.
            Progress?.Invoke(this, new ProgressEventArgs((byte)percent));
        }

        public void EndOfInput()
        {
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// A group counts as 1 plus all its nested shapes. For example, a page of two shapes, one
        /// of them a group holding three, gives (1 + 0) + (1 + 3) = 5.
        /// </summary>
        private static int CountShapes(ShapeCollection shapes)
        {
            var count = 0;
            foreach (Shape shape in shapes)
            {
                count += 1 + CountShapes(shape.Shapes);
            }

            return count;
        }
    }
}
