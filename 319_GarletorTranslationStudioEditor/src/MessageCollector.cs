/*
 * Builds a note for each file whose file type definition the descriptor's filter manager cannot
 * resolve, skipping ids the exception service exempts.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.TranslationStudio.Api.Editor;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Editor
{
	public class MessageCollector
	{
		public static IEnumerable<string> GatherMessages(List<IFileProperties> fileProperties, ITranslatableDocumentDescriptor descriptor, IFileDescriptorExceptionService fileDescriptorExceptionService)
		{
			// Null or empty input gives an empty sequence, never null.
			if (fileProperties == null || fileProperties.Count == 0)
			{
				return System.Linq.Enumerable.Empty<string>();
			}
			
			List<string> messages = new List<string>();
			List<string> fileTypeIds = new List<string>();

			foreach (var fileProperty in fileProperties)
			{
				FileTypeDefinitionId fileTypeDefinitionId = fileProperty.FileConversionProperties.FileTypeDefinitionId;
				bool exempted = fileDescriptorExceptionService.IsDescriptorExempted(fileTypeDefinitionId.Id);
				// An empty or null id counts as not found without a lookup.
				bool fileTypeFound = !string.IsNullOrEmpty(fileTypeDefinitionId.Id) && descriptor.FilterManager.FindFileTypeDefinition(fileTypeDefinitionId) != null;

				if (!fileTypeFound && !exempted)
				{
					// Avoid multiple identical messages
					if (!fileTypeIds.Contains(fileTypeDefinitionId.Id))
					{
						fileTypeIds.Add(fileTypeDefinitionId.Id);
						// An empty id gets the generic note; otherwise the id is formatted into
						// the missing-type note, so three files sharing an unknown id give one
						// message.
						string message = string.IsNullOrEmpty(fileTypeDefinitionId.Id)
							? StringResources.TranslatableDocument_NoFileTypeNote
							: string.Format(StringResources.TranslatableDocument_FileTypeMissingNote, fileTypeDefinitionId.Id);
						messages.Add(message);
					}
				}
			}

			return messages;
		}
	}
}
