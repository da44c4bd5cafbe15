/*
 * Marks table content as header or body, with Header as default.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Tables
{
	internal enum TableContentType
	{
		Header,
		Body
	}
}
