/*
 * Error dialog that names each message's source by looking up its origin as a file type definition
 * id in FilterManager, falling back to the raw origin when no definition matches. FilterManager
 * must be set before GetSourceName runs, because the code uses it without a null check.
 */
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Common.Files
{
    public class FileSnifferErrorsDialog : FileErrorsDialog
    {
	    public IFileTypeManager FilterManager { get; set; }

	    protected override string GetSourceName(MessageEventArgs message)
	    {
		    IFileTypeDefinition definition = FilterManager.FindFileTypeDefinition(new FileTypeDefinitionId(message.Origin));
		    if (definition == null)
		    {
				return message.Origin;
		    }
		    return definition.FileTypeInformation.FileTypeDefinitionId.Id;
	    }
    }
}
