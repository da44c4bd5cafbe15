/*
 * Internal tag kinds: inline tag, comment, processing instruction, entity and placeholder.
 */
namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	internal enum TagType
	{
		InlineTag,
		Comment,
		ProcessingInstruction,
		Entity,
		Placeholder
	}
}
