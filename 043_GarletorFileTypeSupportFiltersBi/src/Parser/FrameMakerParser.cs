/*
 * Reads a FrameMaker MIF file and turns it into bilingual content. Nearly all of the work is
 * handed to services resolved from one shared dependency container. Settings arrive through
 * InitializeSettings and file properties through SetFileProperties. StartOfInput gives the
 * framework's output handler and factories to a shared holder, so components resolved later can
 * reach them. ParseNext then does the whole job in one call: it sizes progress reporting, reads
 * the file into MIF entities published on a dispatcher, and runs the object model processor over
 * what the routes collected. SetFileProperties must run before ParseNext, because the input path
 * is read from the stored properties.
 */
using Autofac;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.IO;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser
{
    /// <summary>
    /// Parser implementation for FrameMaker.
    /// </summary>
    internal sealed class FrameMakerParser : AbstractBilingualFileTypeComponent,
                                                            IBilingualParser, INativeContentCycleAware, ISettingsAware,
                                                            IProgressReporter
    {
        /// <summary>
        /// The container is the only source of collaborators. PrepareProgressReporting and
        /// ExtractMifObjectModel each resolve ProgressReportingService separately, so the file size
        /// set in one reaches the other only if the container returns the same instance both times.
        /// </summary>
        private readonly IContainer _diContainer;
        /// <summary>
        /// Null until SetFileProperties runs; GetInputFilePath and AddSourceFileAsDependency both
        /// dereference it.
        /// </summary>
        private IFileProperties _fileProperties;
        /// <summary>
        /// Raised by MarkProgress with a percentage capped at 100, with this parser as sender.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress;

        public IDocumentProperties DocumentProperties { get; set; }

        public IBilingualContentHandler Output { get; set; }

        public FrameMakerParser(IContainer diContainer)
        {
            _diContainer = diContainer;
        }

        /// <summary>
        /// Sets the settings and persistence bundles from a higher level component.
        /// </summary>
        /// <param name="settingsBundle">The settings bundle to probe for settings.</param>
        /// <param name="configurationId">The id of the configuration currently in use.</param>
        public void InitializeSettings(Garletor.Core.Settings.ISettingsBundle settingsBundle, string configurationId)
        {
            // The settings are written into the context object the container returns rather than
            // kept in this class.
            var settingContext = _diContainer.Resolve<FrameMakerSettingsContext>();
            settingContext.CommonSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            // Both setting groups read from the same bundle under the same configuration id.
            settingContext.NonTranslatableStylesSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
        }

        /// <summary>
        /// Sets the properties of the file to be parsed
        /// </summary>
        /// <param name="properties">
        /// See <see cref="Garletor.FileTypeSupport.Framework.BilingualApi.IFileProperties"/> for the set of file properties.
        /// </param>
        public void SetFileProperties(IFileProperties properties)
        {
            _fileProperties = properties;
            // The input file is registered as a dependency as soon as the properties arrive. That
            // step reads the path directly rather than through GetInputFilePath, so an empty path
            // is not reported with FilePathWasNotSet here.
            AddSourceFileAsDependency();
        }

        /// <summary>
        /// Parses the next batch of data from the input and passes the parsed data to the output.
        /// </summary>
        /// <returns>True if parsing should continue, false to abort parsing at the current location.</returns>
        public bool ParseNext()
        {
            // Signals 1 percent before any work, so listeners see that parsing has started.
            MarkProgress(1);

            // Order matters: the file size is set before entities are read and measured against
            // it, and the object model is processed only after extraction has published every
            // entity.
            PrepareProgressReporting();
            ExtractMifObjectModel();
            ProcessMifObjectModel();

            MarkProgress(100);

            // Returning false ends parsing after this single pass; returning true would make the
            // framework call ParseNext again at once and read the whole file a second time.
            return false; //- mind that after this method returns true it is requested back immediately 
        }

        /// <summary>
        /// Prepares progress reporting according to the size of the input file.
        /// </summary>
        private void PrepareProgressReporting()
        {
            var localFileSystemService = _diContainer.Resolve<IFileSystemService>();
            var progressReportingService = _diContainer.Resolve<ProgressReportingService>();
            var inputFilePath = GetInputFilePath();
            // Length is in bytes, the same unit as the stream position reported during extraction.
            progressReportingService.FileSize = localFileSystemService.GetFileInfo(inputFilePath).Length;
        }

        private void ProcessMifObjectModel()
        {
            var mifObjectModelProcessor = _diContainer.Resolve<MifObjectModelProcessor>();
            mifObjectModelProcessor.ProcessMifObjectModel();
        }

        private void ExtractMifObjectModel()
        {
            var dispatcher = _diContainer.Resolve<IDispatcher>();
            var fileSystemService = _diContainer.Resolve<IFileSystemService>();
            var parserRoutesConfiguration = _diContainer.Resolve<ParserRoutesConfiguration>();
            var activeRoutesConfigurationProvider = _diContainer.Resolve<ActiveRoutesConfigurationProvider>();
            var progressReportingService = _diContainer.Resolve<ProgressReportingService>();

            // Counts every entity read, comments and whitespace included, so progress is sampled
            // by entity count whatever the type.
            int entityProcessed = 0;
            // Opens the route configuration with a collection start before anything is published;
            // the collection end after the loop mirrors it.
            activeRoutesConfigurationProvider.Process(EntityType.CollectionStartTag, parserRoutesConfiguration);
            // The three readers are nested in using blocks, so each is disposed, innermost first,
            // even when a route throws.
            using (StreamReader streamReader = fileSystemService.PrepareReader(GetInputFilePath()))
            {
                using (var tokenReader = new TokenReader(streamReader))
                {
                    using (var entityReader = new EntityReader(tokenReader))
                    {
                        MifEntity entity;
                        // ReadEntity returns null at end of input, which ends the loop.
                        while ((entity = entityReader.ReadEntity()) != null)
                        {
                            // Because of the pre-increment, the first report comes on the 1000th
                            // entity, the next on the 2000th, and so on.
                            if (++entityProcessed % 1000 == 0)
                            {
                                // StreamReader buffers ahead, so the base stream position can run
                                // ahead of the entities actually read, and the reported progress
                                // is approximate.
                                progressReportingService.MarkProgressOnParsing(streamReader.BaseStream.Position);
                            }
                            // Comments and whitespace are dropped here, so no route ever receives
                            // them.
                            if (entity.Type != EntityType.Comment &&
                                entity.Type != EntityType.Whitespace)
                            {
                                dispatcher.Publish(entity);
                            }
                        }
                        try
                        {
                            // Closing the collection checks the route configuration state after
                            // the last entity has been read.
                            activeRoutesConfigurationProvider.Process(EntityType.CollectionEndTag, parserRoutesConfiguration);
                        }
                        catch (MismatchConfigurationTypeException)
                        {
                            // A configuration mismatch at this point is rethrown as a file-type
                            // error with the unexpected-end-of-file message; the original
                            // exception is not attached.
                            throw new FileTypeSupportException(Messages.UnexpectedEndOfFileException);
                        }
                    }
                }
            }
        }

        public void StartOfInput()
        {
            // Parser is ready to receive input about the document's content.
            Output.Initialize(DocumentProperties);
            // The output is initialized with the document properties before it receives the file
            // properties.
            Output.SetFileProperties(_fileProperties);
            // Components that read Output or the factories through
            // GlobalInstancesContainerForParser can only use them after this call.
            RegisterFrameworkInstances();
        }

        private void RegisterFrameworkInstances()
        {
            var globalInstancesContainer = _diContainer.Resolve<GlobalInstancesContainerForParser>();
            globalInstancesContainer.Output = Output;
            globalInstancesContainer.ItemFactory = ItemFactory;
            globalInstancesContainer.PropertiesFactory = PropertiesFactory;
            globalInstancesContainer.MessageReporter = MessageReporter;
            // Passing the parser itself lets those components report progress through MarkProgress
            // and the Progress event.
            globalInstancesContainer.ProgressReporter = this; //add progress reporter as parser implements IProgressReporter
        }

        private string GetInputFilePath()
        {
            var inputFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            // A null or empty path is rejected with the FilePathWasNotSet message.
            if (string.IsNullOrEmpty(inputFilePath))
            {
                throw new FileTypeSupportException(Messages.FilePathWasNotSet);
            }
            return inputFilePath;
        }

        /// <summary>
        /// Parsing finished.
        /// </summary>
        public void EndOfInput()
        {
            // The file is completed before the output as a whole.
            Output.FileComplete();
            Output.Complete();
        }

        /// <summary>
        /// Nothing is held to release here; the readers are disposed inside ExtractMifObjectModel.
        /// </summary>
        public void Dispose()
        {
        }

        private void AddSourceFileAsDependency()
        {
            var fileService = _diContainer.Resolve<IFileSystemService>();
            var inputFileProperties = PropertiesFactory.CreateDependencyFileProperties(_fileProperties.FileConversionProperties.InputFilePath);
            inputFileProperties.Id = "FrameMaker.DependencyFileId";
            inputFileProperties.OriginalFilePath = _fileProperties.FileConversionProperties.InputFilePath;
            // Records the file's last write time in UTC as the dependency's change date.
            inputFileProperties.OriginalLastChangeDate = fileService.GetFileInfo(_fileProperties.FileConversionProperties.InputFilePath).LastWriteTimeUtc;
            inputFileProperties.ExpectedUsage = DependencyFileUsage.Extraction;
            // Adds to the existing dependency list, so each call to SetFileProperties appends one
            // more entry.
            _fileProperties.FileConversionProperties.DependencyFiles.Add(inputFileProperties);
        }

        public void MarkProgress(byte percent)
        {
            // A byte cannot be negative, so clamping the top keeps the value within 0 to 100; for
            // example, 150 is reported as 100.
            if(percent > 100)
            {
                percent = 100;
            }

            // With no subscribers, nothing is raised.
            Progress?.Invoke(this, new ProgressEventArgs(percent));
        }
    }
}
