/*
 * Bilingual parser for XML file types. The constructor builds default settings and wires the
 * framework container's delegates back to this parser, and InitializeSettings rebuilds every
 * settings object from the bundle. The calls run in this order: SetFileProperties registers the
 * input as a dependency file and initializes Output; StartOfInput checks that the file exists; a
 * single ParseNext does all the parsing; EndOfInput completes Output. ParseNext fills the shared
 * contexts, evaluates parser rules in one pass, rewinds, and dispatches every node to the message
 * bus, then flushes the last paragraph unit. Services publish subcontent through PublishContent to
 * ProcessSubContent subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Autofac;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xml.Core;
using Garletor.FileTypeSupport.Filters.Xml.Core.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.Xml.Core.Entities;
using Garletor.FileTypeSupport.Filters.Xml.Core.Messaging;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser;
using Garletor.FileTypeSupport.Filters.Xml.Core.Parser.Rules;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using EncodingProvider = Garletor.FileTypeSupport.Filters.Xml.Core.Services.EncodingProvider;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	/// <summary>
	/// The bilingual parser of the XML file types. The document is read once for the parser rules
	/// (which elements and attributes are translated, which are inline) and once more node by node;
	/// each node goes over the message bus to the consumer that turns it into content, and the
	/// paragraph units go to Output. The input file is kept as a dependency file, which the writer
	/// reads again. A file type gives its rules by overriding InstantiateParserSettings.
	/// </summary>
	public class XmlParser : AbstractBilingualFileTypeComponent, IBilingualParser, INativeContentCycleAware, ISettingsAware, IPublishSubcontent
	{
		private readonly IComponentContext _componentContext;
		/// <summary>
		/// Created here because the constructor does not build it, so default namespace settings
		/// apply if InitializeSettings is never called.
		/// </summary>
		private XmlNamespaceSettings _namespaceSettings = new XmlNamespaceSettings();
		private XmlWhitespaceHandlingSettings _whitespaceSettings;
		private EmbeddedContentProcessingSettings _embeddedContentSettings;
		/// <summary>
		/// Same as the namespace settings: usable with defaults before InitializeSettings runs.
		/// </summary>
		private UniqueEntitySettings _entitySettings = new UniqueEntitySettings();
		private IFileProperties _fileProperties;

		public XmlParser(IComponentContext componentContext)
		{
			_componentContext = componentContext;
			// These virtual calls run derived overrides before the derived constructor body has
			// run, so overrides must not depend on fields that body sets.
			XmlParserSettings = InstantiateParserSettings();
			_whitespaceSettings = InstantiateWhitespaceSettings();
			_embeddedContentSettings = InitializeEmbeddedContentSettings();

			// The lambdas read ItemFactory, Output and the other members only when invoked, so
			// values assigned after construction are still seen.
			var frameworkContainer = componentContext.Resolve<IFrameworkContainer>();
			frameworkContainer.ItemFactory = () => ItemFactory;
			frameworkContainer.PropertiesFactory = () => PropertiesFactory;
			frameworkContainer.Output = () => Output;
			frameworkContainer.MessageReporter = () => MessageReporter;
			frameworkContainer.FileProperties = () => _fileProperties;
			// Subcontent published by services reaches this parser's ProcessSubContent event.
			frameworkContainer.PublishSubcontent = this;
		}

		public IDocumentProperties DocumentProperties { get; set; }

		public IBilingualContentHandler Output { get; set; }

		public event EventHandler<ProgressEventArgs> Progress;

		public event EventHandler<ProcessSubContentEventArgs> ProcessSubContent;

		/// <summary>
		/// The parser rules in force.
		/// </summary>
		protected XmlParserSettings XmlParserSettings { get; private set; }

		protected IComponentContext ComponentContext => _componentContext;

		protected virtual XmlParserSettings InstantiateParserSettings()
		{
			return new XmlParserSettings();
		}

		protected virtual XmlWhitespaceHandlingSettings InstantiateWhitespaceSettings()
		{
			return new XmlWhitespaceHandlingSettings();
		}

		protected virtual EmbeddedContentProcessingSettings InitializeEmbeddedContentSettings()
		{
			return new EmbeddedContentProcessingSettings();
		}

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			// Each settings object is recreated before being populated, so nothing from a previous
			// configuration carries over.
			XmlParserSettings = InstantiateParserSettings();
			XmlParserSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_namespaceSettings = new XmlNamespaceSettings();
			_namespaceSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_whitespaceSettings = InstantiateWhitespaceSettings();
			_whitespaceSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_embeddedContentSettings = InitializeEmbeddedContentSettings();
			_embeddedContentSettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
			_entitySettings = new UniqueEntitySettings();
			_entitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
		}

		public void SetFileProperties(IFileProperties properties)
		{
			_fileProperties = properties;
			// The dependency file is added before Output receives the file properties, so it is
			// part of what Output gets.
			BuildDependencyFile();
			Output.Initialize(DocumentProperties);
			Output.SetFileProperties(_fileProperties);
		}

		public void StartOfInput()
		{
			// Fails early with a framework exception that names the missing path.
			if (!_componentContext.Resolve<IFileSystemService>().FileExists(_fileProperties.FileConversionProperties.InputFilePath))
			{
				throw new FileTypeSupportException("The source file was not found: " + _fileProperties.FileConversionProperties.InputFilePath);
			}
		}

		/// <summary>
		/// The whole document is parsed in one call; false says nothing is left.
		/// </summary>
		public bool ParseNext()
		{
			// The source encoding is taken from the file properties by the encoding provider.
			var encoding = _componentContext.Resolve<EncodingProvider>().GetSourceEncoding(_fileProperties);
			var progressMonitor = new ProgressMonitor();
			using (var inputStream = _componentContext.Resolve<IFileSystemService>().OpenRead(_fileProperties.FileConversionProperties.InputFilePath))
			using (var markedStream = _componentContext.Resolve<EntityMarkerStreamConverter>().ConvertToMarkedStream(inputStream, encoding))
			{
				progressMonitor.Setup(markedStream);
				// The contexts get their settings and a first container before either pass reads
				// the stream.
				PrepareContexts(encoding);
				ProcessParserRules(markedStream, encoding);
				// Rewinds so that node dispatch starts at the beginning of the document.
				markedStream.Seek(0, SeekOrigin.Begin);

				var messageBus = _componentContext.Resolve<IMessageBus>();
				// The bus is configured on every call, before the publisher is built on it.
				_componentContext.Resolve<ParserMessageBusConfigurator>().Configure(messageBus);
				// The kind of publisher depends on the embedded content settings.
				var publisher = new MessagePublisherFactory().GetPublisher(_embeddedContentSettings, messageBus, _componentContext.Resolve<XmlParserRulesContext>());
				try
				{
					using (var reader = _componentContext.Resolve<IXmlNodeReaderFactory>().CreateReader(markedStream, encoding, true))
					{
						new XmlNodesDispatcher(reader, publisher).ReadAndDispatchNodes();
					}
				}
				catch (System.Xml.XmlException exception)
				{
					// The XmlException is wrapped, with its message in the new message and the
					// original as the inner exception.
					throw new FileTypeSupportException("The XML file could not be read: " + exception.Message, exception);
				}
				// Content after the last structure change is still pending, so it is output here.
				_componentContext.Resolve<ParagraphUnitOutputService>().OutputParagraphUnitForCurrentStructure();
				// Progress is reported once, after all nodes have been dispatched.
				Progress?.Invoke(this, new ProgressEventArgs(progressMonitor.ComputeCurrentProgress()));
			}
			// Always false, because the whole document was handled in this single call.
			return false;
		}

		public void EndOfInput()
		{
			// Output is told the file is complete before the whole output is completed.
			Output.FileComplete();
			Output.Complete();
		}

		/// <summary>
		/// Evaluates the parser rules on the document. The stream is at its start again afterwards.
		/// </summary>
		protected virtual void ProcessParserRules(Stream inputStream, Encoding fileEncoding)
		{
			var matchingService = _componentContext.Resolve<ParserRulesMatchingService>();
			// Namespaces collected under the namespace settings are fed into rule evaluation. An
			// override can call LoadParserRuleMatchResults with a namespace list of its own.
			LoadParserRuleMatchResults(inputStream, fileEncoding, matchingService.CollectNamespaces(inputStream, fileEncoding, _namespaceSettings));
		}

		protected void LoadParserRuleMatchResults(Stream inputStream, Encoding fileEncoding, List<XmlNamespace> namespaces)
		{
			_componentContext.Resolve<ParserRulesMatchingService>()
				.LoadParserRuleMatchResults(inputStream, fileEncoding, XmlParserSettings, namespaces, _embeddedContentSettings);
		}

		public void PublishContent(ProcessSubContentEventArgs eventArgs)
		{
			// If nothing subscribes, the content is dropped.
			ProcessSubContent?.Invoke(this, eventArgs);
		}

		private void PrepareContexts(Encoding encoding)
		{
			// The same default whitespace setting goes to both the rules context and the
			// whitespace context.
			_componentContext.Resolve<XmlParserRulesContext>().DefaultWhitespaceSetting = _whitespaceSettings.WhitespaceSetting;
			var whitespaceHandlingContext = _componentContext.Resolve<WhitespaceHandlingContext>();
			whitespaceHandlingContext.DefaultWhitespaceSetting = _whitespaceSettings.WhitespaceSetting;
			whitespaceHandlingContext.NormalizeWhitespaceInsideAttributeValue = _whitespaceSettings.NormalizeAttributeValue;
			_componentContext.Resolve<EntityContext>().EntitySettings = _entitySettings;

			var parserContext = _componentContext.Resolve<XmlParserContext>();
			parserContext.SourceFileEncoding = encoding;
			parserContext.EmbeddedContentSettings = _embeddedContentSettings;
			// The first container comes from a new unlocked paragraph unit's source.
			parserContext.PrepareNewContainer(_componentContext.Resolve<IGarletorFrameworkService>().CreateContainer());
		}

		private void BuildDependencyFile()
		{
			var filePath = _fileProperties.FileConversionProperties.InputFilePath;
			var dependencyFile = PropertiesFactory.CreateDependencyFileProperties(filePath);
			// The fixed id lets later components look up this dependency file.
			dependencyFile.Id = DependencyFileConstants.InputFileId;
			dependencyFile.OriginalFilePath = filePath;
			dependencyFile.ExpectedUsage = DependencyFileUsage.Extraction;
			_fileProperties.FileConversionProperties.DependencyFiles.Add(dependencyFile);
		}

		/// <summary>
		/// Nothing is held to release: ParseNext disposes its streams and reader itself.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
