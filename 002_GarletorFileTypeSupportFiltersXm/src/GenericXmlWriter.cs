/*
 * Writes the translated XML in FileComplete, after the framework has supplied the settings, output
 * and file properties and the paragraph units. InitializeSettings fills the settings fields.
 * ProcessParagraphUnit and AddSubContent store the units and the translated embedded content in
 * contexts resolved from the component context. FileComplete then prepares the contexts, marks
 * entities in the original and evaluates the parser rules. It then configures the message bus with
 * the writing consumers and dispatches every node to them through an XmlNodeWriterService on the
 * output stream. SetOutputProperties and SetFileProperties must run before FileComplete, which
 * dereferences both.
 */
using System.IO;
using System.Text;
using Autofac;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using EncodingProvider = Garletor.FileTypeSupport.Filters.Xml.Core.Services.EncodingProvider;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	/// <summary>
	/// The bilingual writer of the XML file types. It keeps the paragraph units it gets; when the
	/// file is complete it reads the original document again node by node and writes each node to
	/// the target as it was, except the nodes a paragraph unit stands for, which it replaces by the
	/// unit's translation. A file type gives its parser rules by overriding
	/// InitializeParserSettings, as its parser does.
	/// </summary>
	public class GenericXmlWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISettingsAware, ISubContentAware
	{
		/// <summary>
		/// Every service and context this writer uses is resolved from here when it is needed.
		/// </summary>
		private readonly IComponentContext _componentContext;
		private XmlParserSettings _parserSettings;
		/// <summary>
		/// These three have defaults, so FileComplete works even when InitializeSettings is never
		/// called; the parser and whitespace settings come from the constructor.
		/// </summary>
		private XmlNamespaceSettings _namespaceSettings = new XmlNamespaceSettings();
		private XmlWhitespaceHandlingSettings _whitespaceSettings;
		private XmlWriterSettings _writerSettings = new XmlWriterSettings();
		private UniqueEntitySettings _entitySettings = new UniqueEntitySettings();
		private INativeOutputFileProperties _outputProperties;
		private IFileProperties _fileProperties;
		private IDocumentProperties _documentProperties;
		private NodeParagraphUnit _currentEmbeddedContentMarker;

		public GenericXmlWriter(IComponentContext componentContext)
		{
			_componentContext = componentContext;
			// Virtual calls in a constructor: an override runs before the derived class's
			// constructor body, so it must not rely on fields that body sets.
			_parserSettings = InitializeParserSettings();
			_whitespaceSettings = InitializeWhitespaceSettings();
		}

		protected virtual XmlParserSettings InitializeParserSettings()
		{
			return new XmlParserSettings();
		}

		protected virtual XmlWhitespaceHandlingSettings InitializeWhitespaceSettings()
		{
			return new XmlWhitespaceHandlingSettings();
		}

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			// Each settings object is created anew and then filled from the bundle, so nothing
			// from an earlier configuration remains; the parser and whitespace settings again come
			// from the overridable factories.
			_parserSettings = InitializeParserSettings();
			_parserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_namespaceSettings = new XmlNamespaceSettings();
			_namespaceSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_whitespaceSettings = InitializeWhitespaceSettings();
			_whitespaceSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_writerSettings = new XmlWriterSettings();
			_writerSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_entitySettings = new UniqueEntitySettings();
			_entitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
		}

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
		}

		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			_outputProperties = properties;
		}

		public void Initialize(IDocumentProperties documentInfo)
		{
			_documentProperties = documentInfo;
		}

		public void SetFileProperties(IFileProperties fileInfo)
		{
			_fileProperties = fileInfo;
		}

		/// <summary>
		/// A unit is kept with the nodes its default context names; a structure unit marks where
		/// embedded content came from and gets the translated content AddSubContent brings.
		/// </summary>
		public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			var contexts = paragraphUnit.Properties.Contexts?.Contexts;
			// Units without contexts, or without a start node id in the default context, are
			// skipped and not recorded.
			if (contexts == null || contexts.Count == 0 || !paragraphUnit.DefaultContextContainsMetadata(ParagraphUnitOutputService.StartNodeIdMetadataKey))
			{
				return;
			}
			var nodeIdentifierFactory = _componentContext.Resolve<INodeIdentifierFactory>();
			// The start and end node ids are read from the default context's metadata and turned
			// back into node identifiers.
			var nodeParagraphUnit = new NodeParagraphUnit(
				nodeIdentifierFactory.FromMetadataValue(paragraphUnit.GetDefaultContextMetadata(ParagraphUnitOutputService.StartNodeIdMetadataKey)),
				nodeIdentifierFactory.FromMetadataValue(paragraphUnit.GetDefaultContextMetadata(ParagraphUnitOutputService.EndNodeIdMetadataKey)),
				paragraphUnit);
			_componentContext.Resolve<ParagraphUnitsWriterContext>().Add(nodeParagraphUnit);
			// A marker becomes the current one and stays so until the next marker: any sub content
			// that arrives in between is attached to it.
			if (nodeParagraphUnit.IsMarkerForEmbeddedContent())
			{
				_currentEmbeddedContentMarker = nodeParagraphUnit;
			}
		}

		public void AddSubContent(Stream subContentStream)
		{
			// Sub content that arrives before any marker is dropped.
			if (_currentEmbeddedContentMarker == null)
			{
				return;
			}
			// The source encoding is the default, but byte order mark detection is on, so a mark
			// in the sub content wins; disposing the reader also closes the given stream.
			using (var reader = new StreamReader(subContentStream, GetSourceEncoding(), true))
			{
				_componentContext.Resolve<TranslatedEmbeddedContentContext>().Add(_currentEmbeddedContentMarker, reader.ReadToEnd());
			}
		}

		public void FileComplete()
		{
			var conversionProperties = _fileProperties.FileConversionProperties;
			var sourceEncoding = GetSourceEncoding();
			var targetEncoding = _componentContext.Resolve<EncodingProvider>().GetTargetEncoding(_outputProperties, conversionProperties, _writerSettings);
			// Done before reading, so the contexts hold the target encoding, settings and
			// languages by the time the consumers run.
			PrepareContexts(targetEncoding);

			var fileSystemService = _componentContext.Resolve<IFileSystemService>();
			using (var inputStream = fileSystemService.OpenRead(GetSourceFilePath(conversionProperties)))
			using (var markedStream = _componentContext.Resolve<EntityMarkerStreamConverter>().ConvertToMarkedStream(inputStream, sourceEncoding))
			{
				// The rules are evaluated on the entity-marked stream, the same content the nodes
				// are read from next; the seek rewinds it for that read.
				ProcessParserRules(markedStream, sourceEncoding);
				markedStream.Seek(0, SeekOrigin.Begin);

				var messageBus = _componentContext.Resolve<IMessageBus>();
				// Configured on each FileComplete, with the bus from this writer's container.
				_componentContext.Resolve<WriterMessageBusConfigurator>().Configure(messageBus);
				var publisher = new MessagePublisher(messageBus);

				using (var outputStream = fileSystemService.OpenWrite(_outputProperties.OutputFilePath))
				{
					// Writes in the target encoding through the container's TextEncoder and
					// TextLocationTracker.
					var nodeWriter = _componentContext.Resolve<IXmlNodeWriterFactory>().Create(outputStream, targetEncoding,
						_componentContext.Resolve<TextEncoder>(), _componentContext.Resolve<TextLocationTracker>());
					using (var nodeWriterService = new XmlNodeWriterService(nodeWriter, _componentContext.Resolve<WhitespaceHandlingContext>()))
					{
						// Stored in the writer context so the consumers write through this service
						// while it is open.
						_componentContext.Resolve<XmlWriterContext>().XmlNodeWriterService = nodeWriterService;
						using (var reader = _componentContext.Resolve<IXmlNodeReaderFactory>().CreateReader(markedStream, sourceEncoding, true))
						{
							// Reads each node and publishes it, and the registered consumers do
							// all the writing; the usings then close the reader, node writer
							// service, output, marked and input streams in that order.
							new XmlNodesDispatcher(reader, publisher).ReadAndDispatchNodes();
						}
					}
				}
			}
		}

		public void Complete()
		{
		}

		/// <summary>
		/// Evaluates the parser rules on the original, as the parser did. The stream is at its start
		/// again afterwards.
		/// </summary>
		protected virtual void ProcessParserRules(Stream inputStream, Encoding fileEncoding)
		{
			var matchingService = _componentContext.Resolve<ParserRulesMatchingService>();
			// Namespaces are collected first and passed on to the rule matching; both read the
			// same stream.
			var namespaces = matchingService.CollectNamespaces(inputStream, fileEncoding, _namespaceSettings);
			matchingService.LoadParserRuleMatchResults(inputStream, fileEncoding, _parserSettings, namespaces, null);
		}

		private void PrepareContexts(Encoding targetEncoding)
		{
			// The same whitespace setting goes to the rule context and to the whitespace handling
			// context.
			_componentContext.Resolve<XmlParserRulesContext>().DefaultWhitespaceSetting = _whitespaceSettings.WhitespaceSetting;
			_componentContext.Resolve<WhitespaceHandlingContext>().DefaultWhitespaceSetting = _whitespaceSettings.WhitespaceSetting;
			_componentContext.Resolve<EntityContext>().EntitySettings = _entitySettings;

			var writerContext = _componentContext.Resolve<XmlWriterContext>();
			writerContext.TargetEncoding = targetEncoding;
			writerContext.WriterSettings = _writerSettings;
			var conversionProperties = _fileProperties.FileConversionProperties;
			// The file conversion languages win; the document properties are used only when those
			// are null, and may themselves be null.
			writerContext.SourceLanguage = conversionProperties.SourceLanguage ?? _documentProperties?.SourceLanguage;
			writerContext.TargetLanguage = conversionProperties.TargetLanguage ?? _documentProperties?.TargetLanguage;
		}

		private Encoding GetSourceEncoding()
		{
			return _componentContext.Resolve<EncodingProvider>().GetSourceEncoding(_fileProperties);
		}

		/// <summary>
		/// The original the parser read, kept as its dependency file; else the original path.
		/// </summary>
		private string GetSourceFilePath(IPersistentFileConversionProperties fileProperties)
		{
			var fileSystemService = _componentContext.Resolve<IFileSystemService>();
			// Checks each dependency file with the input file id: its current path if that file
			// exists, else its original path if that exists; otherwise it moves on to the next
			// entry.
			foreach (var dependencyFile in fileProperties.DependencyFiles)
			{
				if (dependencyFile.Id != DependencyFileConstants.InputFileId)
				{
					continue;
				}
				if (dependencyFile.FileExists)
				{
					return dependencyFile.CurrentFilePath;
				}
				if (fileSystemService.FileExists(dependencyFile.OriginalFilePath))
				{
					return dependencyFile.OriginalFilePath;
				}
			}
			// Falls back to the conversion's original path, and throws when even that file does
			// not exist.
			if (fileSystemService.FileExists(fileProperties.OriginalFilePath))
			{
				return fileProperties.OriginalFilePath;
			}
			throw new Framework.FileTypeSupportException("The original XML file was not found: " + fileProperties.OriginalFilePath);
		}

		public void Dispose()
		{
		}
	}
}
