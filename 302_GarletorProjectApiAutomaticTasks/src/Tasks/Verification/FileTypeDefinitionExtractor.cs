/*
 * Chooses the file type definition used to verify a translatable file. If the file has no filter
 * definition, or its definition id starts with the XLIFF prefix, GetFirstFileTypeId reads the
 * file's XML for the first recorded file type id. The project's filter manager then resolves that
 * id. In every other case, and whenever no id or definition is found, the file's own definition is
 * returned, which may be null.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.ProjectApi;
using System.Xml;

namespace Garletor.ProjectApi.AutomaticTasks.Tasks.Verification
{
	public class FileTypeDefinitionExtractor
	{
		private const string SdlxliffID = "GARLETOR XLIFF ";

		public virtual string GetFirstFileTypeId(string garletorXliffFilePath)
		{
			using (XmlReader xmlReader = XmlReader.Create(garletorXliffFilePath))
			{
				while (xmlReader.Read())
				{
					// At the first start element the reader goes down to a file element and then
					// to its filetype-info and filetype-id children in the given namespace,
					// returning the inner text of filetype-id. If no id is found, null is returned
					// after the loop.
					if (xmlReader.IsStartElement())
					{
						xmlReader.ReadToDescendant("file");
						if (xmlReader.ReadToDescendant("filetype-info", "http://garletor.com/FileTypes/GarletorXliff/1.0") && xmlReader.ReadToDescendant("filetype-id", "http://garletor.com/FileTypes/GarletorXliff/1.0"))
						{
							return xmlReader.ReadInnerXml();
						}
					}
				}
			}
			return null;
		}

		public IFileTypeDefinition GetFileTypeDefinitionForVerifier(ITranslatableFile tf)
		{
			IFileTypeDefinition fileTypeDefinition = tf.FilterDefinition;
			if (fileTypeDefinition == null || fileTypeDefinition.FileTypeInformation.FileTypeDefinitionId.Id.StartsWith(SdlxliffID))
			{
				string firstFileTypeId = GetFirstFileTypeId(tf.LocalFilePath);
				if (firstFileTypeId != null)
				{
					FileTypeDefinitionId fileTypeDefinitionId = new FileTypeDefinitionId(firstFileTypeId);
					IFileTypeDefinition recordedFileTypeDefinition = tf.Project.FileTypeConfiguration.FilterManager.FindFileTypeDefinition(fileTypeDefinitionId);
					if (recordedFileTypeDefinition != null)
					{
						fileTypeDefinition = recordedFileTypeDefinition;
					}
				}
			}
			return fileTypeDefinition;
		}
	}
}
