/*
 * Reads an XLIFF 2.0 file for the framework in a fixed order of calls. SetFileProperties checks
 * that the input exists, validates and loads it, and fills in missing languages. ParseNext walks
 * the loaded document once, and EndOfInput closes the output. The loaded document is the only
 * state ParseNext needs, so SetFileProperties must run before it. Bus consumers reach the parser's
 * factories, output and file properties only through the framework container that the constructor
 * fills.
 */
using System.IO;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xliff2.Bootstrap.MessageBus;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Parser
{
	/// <summary>
	/// The bilingual parser of the XLIFF 2.0 file type: it reads the document into its object model
	/// and walks it, publishing each element on the message bus, whose consumers build a paragraph
	/// unit of each unit and give it to Output.
	/// </summary>
	internal class Parser : AbstractBilingualParser, INativeContentCycleAware, ISettingsAware
	{
		private readonly IFrameworkContainer _frameworkContainer;
		private readonly IXliffValidatorService _xliffValidatorService;
		private readonly IXliffLanguageService _xliffLanguageService;
		private readonly IXliffTraverser _xliffTraverser;
		private readonly ParserMessageBusConfigurator _parserMessageBusConfigurator;
		private readonly IMessageBus _messageBus;
		private readonly IParserSettingsContext _parserSettingsContext;
		private readonly IFileSystemService _fileSystemService;
		/// <summary>
		/// Stays null until SetFileProperties runs; the container's FileProperties delegate returns
		/// whatever this field holds when the delegate is invoked.
		/// </summary>
		private IFileProperties _fileProperties;
		/// <summary>
		/// Set by SetFileProperties and read only by ParseNext; if the walk starts before it is
		/// set, null is passed to the traverser.
		/// </summary>
		private XliffDocument _xliffDocument;

		public Parser(IFrameworkContainer frameworkContainer, IXliffValidatorService xliffValidatorService, IXliffLanguageService xliffLanguageService, IXliffTraverser xliffTraverser,
			ParserMessageBusConfigurator parserMessageBusConfigurator, IMessageBus messageBus, IParserSettingsContext parserSettingsContext, IFileSystemService fileSystemService)
		{
			_frameworkContainer = frameworkContainer;
			_xliffValidatorService = xliffValidatorService;
			_xliffLanguageService = xliffLanguageService;
			_xliffTraverser = xliffTraverser;
			_parserMessageBusConfigurator = parserMessageBusConfigurator;
			_messageBus = messageBus;
			_parserSettingsContext = parserSettingsContext;
			_fileSystemService = fileSystemService;

			// Each delegate reads the parser's member when invoked, not now, so consumers get the
			// factories and output as they stand at call time.
			_frameworkContainer.ItemFactory = () => ItemFactory;
			_frameworkContainer.PropertiesFactory = () => PropertiesFactory;
			_frameworkContainer.Output = () => Output;
			_frameworkContainer.MessageReporter = () => MessageReporter;
			_frameworkContainer.FileProperties = () => _fileProperties;
		}

		public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
		{
			_parserSettingsContext.InitializeSettings(settingsBundle);
		}

		/// <summary>
		/// Reads the document, so the file gets its languages from it where it has none, before the
		/// output learns of the file.
		/// </summary>
		public void SetFileProperties(IFileProperties properties)
		{
			_fileProperties = properties;
			var conversionProperties = properties.FileConversionProperties;
			// A missing input file fails before any reading, with the path in the message.
			if (!_fileSystemService.FileExists(conversionProperties.InputFilePath))
			{
				throw new FileTypeSupportException("The source file was not found: " + conversionProperties.InputFilePath);
			}

			try
			{
				// Only an XliffException from validation is rewrapped, keeping its message and
				// itself as the inner exception; any other exception passes through unchanged.
				_xliffDocument = _xliffValidatorService.ValidateDocument(conversionProperties.InputFilePath);
			}
			catch (Exceptions.XliffException exception)
			{
				throw new FileTypeSupportException(exception.Message, exception);
			}

			// A language is taken from the document only when the file has none or an invalid one;
			// if detection returns null, the old value stays, so a null language can remain null.
			if (conversionProperties.SourceLanguage == null || !conversionProperties.SourceLanguage.IsValid)
			{
				conversionProperties.SourceLanguage = _xliffLanguageService.DetectLanguageFromString(_xliffDocument.SourceLanguage) ?? conversionProperties.SourceLanguage;
			}

			if (conversionProperties.TargetLanguage == null || !conversionProperties.TargetLanguage.IsValid)
			{
				conversionProperties.TargetLanguage = _xliffLanguageService.DetectLanguageFromString(_xliffDocument.TargetLanguage) ?? conversionProperties.TargetLanguage;
			}

			// Runs after the language checks, so the output learns of the file with any languages
			// detected above.
			Output.Initialize(DocumentProperties);
			Output.SetFileProperties(properties);
		}

		public void StartOfInput()
		{
		}

		/// <summary>
		/// The whole document is parsed in one call; false says nothing is left.
		/// </summary>
		public override bool ParseNext()
		{
			// Consumers are subscribed right before the walk, so they are in place for the
			// messages the traversal publishes.
			_parserMessageBusConfigurator.Configure(_messageBus);
			_xliffTraverser.Traverse(_xliffDocument);
			// Progress is reported only once, at 100, after the walk has finished.
			OnProgress(100);
			return false;
		}

		public void EndOfInput()
		{
			// The file is completed before the whole output.
			Output.FileComplete();
			Output.Complete();
		}
	}
}
