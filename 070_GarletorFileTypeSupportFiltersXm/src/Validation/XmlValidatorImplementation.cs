using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using Garletor.FileTypeSupport.Filters.Xml.Core.Services;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	/// <summary>
	/// Validates an XML file: that it is well formed, and against the schemas it names (or, with
	/// the settings' schema override, the master schemas kept in the settings), or against its
	/// DTD. Each problem is reported where it is; HasErrors tells whether there was any.
	/// </summary>
	public class XmlValidatorImplementation
	{
		private readonly IValidationReaderFactory _validationReaderFactory;
		private readonly ValidationPreProcessor _validationPreProcessor;
		private readonly IFileSystemService _fileSystemService;
		private Encoding _encoding;
		private IValidationMessageReporter _messageReporter;
		private string _sourceFilePath;

		public XmlValidatorImplementation(IValidationReaderFactory validationReaderFactory, ValidationPreProcessor validationPreProcessor,
			IFileSystemService fileSystemService)
		{
			_validationReaderFactory = validationReaderFactory;
			_validationPreProcessor = validationPreProcessor;
			_fileSystemService = fileSystemService;
		}

		public bool HasErrors { get; private set; }

		/// <summary>
		/// The encoding the files are read in (null: as they declare), where messages go, and the
		/// source file whose schema references count.
		/// </summary>
		public void Initialize(Encoding encoding, IValidationMessageReporter messageReporter, string sourceFilePath)
		{
			_encoding = encoding;
			_messageReporter = messageReporter;
			_sourceFilePath = sourceFilePath;
		}

		public void Verify(string filePath, ValidationSettings validationSettings)
		{
			HasErrors = false;
			var sourceFilePath = _fileSystemService.FileExists(_sourceFilePath) ? _sourceFilePath : filePath;
			var inputFileData = _validationPreProcessor.ProcessFile(filePath, sourceFilePath, _encoding ?? Encoding.UTF8, validationSettings);
			try
			{
				var dependencyFilePaths = inputFileData.DependencyFiles.Select(file => file.FullPath).ToList();
				var schemaPaths = validationSettings.ApplySchemaOverride && inputFileData.MasterSchemaPaths.Any()
					? inputFileData.MasterSchemaPaths
					: inputFileData.ReferencedSchemaLocations;
				var readerSettings = schemaPaths.Any()
					? _validationReaderFactory.CreateSettings(schemaPaths, dependencyFilePaths, OnValidationMessage)
					: _validationReaderFactory.CreateSettings(inputFileData.EmbeddedContentType, dependencyFilePaths, OnValidationMessage);

				using (var stream = _fileSystemService.OpenRead(filePath))
				using (var reader = _validationReaderFactory.CreateReader(stream, _encoding, readerSettings))
				{
					while (reader.Read())
					{
					}
				}
			}
			catch (XmlException exception)
			{
				Report(exception.LineNumber, exception.LinePosition, ErrorLevel.Error, exception.Message);
			}
			catch (XmlSchemaException exception)
			{
				Report(exception.LineNumber, exception.LinePosition, ErrorLevel.Error, exception.Message);
			}
			finally
			{
				foreach (var dependencyFile in inputFileData.DependencyFiles.Where(file => _fileSystemService.FileExists(file.FullPath)))
				{
					_fileSystemService.Delete(dependencyFile.FullPath);
				}
			}
		}

		private void OnValidationMessage(object sender, ValidationEventArgs e)
		{
			var level = e.Severity == XmlSeverityType.Error ? ErrorLevel.Error : ErrorLevel.Warning;
			Report(e.Exception?.LineNumber ?? 0, e.Exception?.LinePosition ?? 0, level, e.Message);
		}

		private void Report(int lineNumber, int linePosition, ErrorLevel level, string message)
		{
			HasErrors = true;
			_messageReporter?.ReportMessage(lineNumber, linePosition, level, message);
		}
	}
}
