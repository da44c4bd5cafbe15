/*
 * Gathers validation inputs for one file. It scans the source file's XML nodes for schema
 * references and a doctype, then writes the dependency files from the validation settings back to
 * disk under their own names. ProcessFile must be called first, since it creates the InputFileData
 * that every private method fills through the shared field, and each call replaces that field.
 * Schema references are resolved to existing local paths before they are recorded.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes;
using Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Reader;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public class ValidationPreProcessor
	{
		private readonly IXmlNodeReaderFactory _xmlNodeReaderFactory;
		private readonly Services.IFileSystemService _fileSystemService;
		private InputFileData _inputFileInfo;

		public ValidationPreProcessor(IXmlNodeReaderFactory xmlNodeReaderFactory, Services.IFileSystemService fileSystemService)
		{
			_xmlNodeReaderFactory = xmlNodeReaderFactory;
			_fileSystemService = fileSystemService;
		}

		/// <summary>
		/// Pre-processing runs in a fixed order: schema and DTD references in the input are
		/// collected first, then dependency files from the settings are restored.
		/// </summary>
		public InputFileData ProcessFile(string pathOfFileToValidate, string sourceFilePath, Encoding encoding, ValidationSettings validationSettings)
		{
			_inputFileInfo = new InputFileData
			{
				FilePath = pathOfFileToValidate,
				SourceFilePath = sourceFilePath,
				Encoding = encoding
			};

			CollectReferencedSchemaAndDtdsFromInput();
			DeserializeFilesFromSettings(validationSettings);

			return _inputFileInfo;
		}

		private void CollectReferencedSchemaAndDtdsFromInput()
		{
			// The source file path, not the path of the file to validate, is opened and scanned.
			using (Stream stream = _fileSystemService.OpenRead(_inputFileInfo.SourceFilePath))
			{
				IXmlNodeReader nodeReader = _xmlNodeReaderFactory.CreateReader(stream, _inputFileInfo.Encoding, true);
				XmlNode xmlNode;
				while ((xmlNode = nodeReader.Read()) != null)
				{
					switch (xmlNode.Type)
					{
						case XmlNodeType.Element:
							GetSchemaReference((ElementNode)xmlNode);
							break;

						case XmlNodeType.DocumentType:
							// A doctype marks embedded DTD content; a later XML Schema root
							// element would overwrite this with Schema.
							_inputFileInfo.EmbeddedContentType = EmbeddedContentType.DTD;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Dependencies that were not created on disk are skipped entirely and are not listed even
		/// as master files.
		/// </summary>
		private void DeserializeFilesFromSettings(ValidationSettings validationSettings)
		{
			foreach (DependencyFile dependenceFile in validationSettings.DependencyFiles)
			{
				var deserializedFileInfo = FileSerializer.DeserializeFile(dependenceFile.File);
				if (deserializedFileInfo.IsFileCreated)
				{
					string originalFile = RenameTemporaryFileToOriginalDependencyName(deserializedFileInfo, dependenceFile);

					if (dependenceFile.IsMasterFile)
					{
						_inputFileInfo.MasterSchemaPaths.Add(originalFile);
					}
					_inputFileInfo.DependencyFiles.Add(new DeserializeFileInfo(deserializedFileInfo.IsFileCreated, deserializedFileInfo.IsDirectoryCreated, originalFile));
				}
			}
		}

		/// <summary>
		/// The deserialized file is moved next to itself under the dependency's own file name. An
		/// existing file with that name is deleted first so the move does not collide with it.
		/// </summary>
		private string RenameTemporaryFileToOriginalDependencyName(DeserializeFileInfo deserializedFileInfo, DependencyFile dependencyFile)
		{
			string parentFolder = _fileSystemService.GetParentFolderPath(deserializedFileInfo.FullPath);
			string filename = _fileSystemService.GetFileName(dependencyFile.Filename);
			string restoredFileWithPath = _fileSystemService.Combine(parentFolder, filename);
			if (_fileSystemService.FileExists(restoredFileWithPath))
			{
				_fileSystemService.Delete(restoredFileWithPath);
			}

			_fileSystemService.Move(deserializedFileInfo.FullPath, restoredFileWithPath);
			return restoredFileWithPath;
		}

		private void GetSchemaReference(ElementNode xmlNode)
		{
			// A root in the XML Schema namespace means the document is itself a schema, so its
			// attributes are not searched for references.
			if (xmlNode.LocalName == "schema" && xmlNode.NamespaceUri == "http://www.w3.org/2001/XMLSchema")
			{
				_inputFileInfo.EmbeddedContentType = EmbeddedContentType.Schema;
				return;
			}

			if (!xmlNode.Attributes.Any())
			{
				return;
			}

			// Both attributes are looked up only in the XMLSchema-instance namespace.
			AttributeNode schemaLocationAttr = GetAttribute(xmlNode, "schemaLocation");
			if (schemaLocationAttr != null)
			{
				ExtractSchemaLocationFromSchemaLocation(schemaLocationAttr);
			}

			AttributeNode noNamespaceSchemaLocationAttr = GetAttribute(xmlNode, "noNamespaceSchemaLocation");
			if (noNamespaceSchemaLocationAttr != null)
			{
				ExtractSchemaLocation(noNamespaceSchemaLocationAttr.Value);
			}
		}

		private void ExtractSchemaLocation(string schemaLocation)
		{
			// Remote http and https locations are never recorded; only local files are kept.
			if (schemaLocation.StartsWith("http:", StringComparison.Ordinal) ||
				schemaLocation.StartsWith("https:", StringComparison.Ordinal))
			{
				return;
			}

			if (_fileSystemService.FileExists(schemaLocation))
			{
				_inputFileInfo.ReferencedSchemaLocations.Add(schemaLocation);
			}
			else
			{
				// A relative location is retried against the source file's folder, and it is added
				// only if that combined path exists.
				string composedPath = ComposePath(schemaLocation);
				if (_fileSystemService.FileExists(composedPath))
				{
					_inputFileInfo.ReferencedSchemaLocations.Add(composedPath);
				}
			}
		}

		/// <summary>
		/// Errors from folder lookup or path combining are swallowed, and the initial empty string
		/// is returned instead.
		/// </summary>
		private string ComposePath(string schemaLocation)
		{
			string composedPath = string.Empty;
			try
			{
				string folder = _fileSystemService.GetParentFolderPath(_inputFileInfo.SourceFilePath);
				composedPath = _fileSystemService.Combine(folder, schemaLocation);
			}
			catch
			{
				// silently ignore
			}

			return composedPath;
		}

		private void ExtractSchemaLocationFromSchemaLocation(AttributeNode schemaLocationAttribue)
		{
			string[] schemaLocations = schemaLocationAttribue.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			// schemaLocation holds namespace/location pairs, so only odd indexes are read. For
			// example, "urn:a a.xsd urn:b b.xsd" splits into four tokens, and indexes 1 and 3 give
			// a.xsd and b.xsd. An unpaired trailing token is ignored.
			for (int i = 1; i < schemaLocations.Length; i += 2)
			{
				string schemaLocation = schemaLocations[i];
				ExtractSchemaLocation(schemaLocation);
			}
		}

		private static AttributeNode GetAttribute(ElementNode xmlNode, string attrName)
		{
			return xmlNode.Attributes.FirstOrDefault(a => a.LocalName == attrName && a.Namespace == "http://www.w3.org/2001/XMLSchema-instance");
		}
	}
}
