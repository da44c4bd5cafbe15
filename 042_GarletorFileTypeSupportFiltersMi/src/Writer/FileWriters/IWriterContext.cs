/*
 * Gives writers read-only access, through this interface, to the IParagraphUnit currently being
 * written.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Writer.FileWriters
{
    public interface IWriterContext
	{
        IParagraphUnit CurrentParagraphUnit { get; }
    }
}
