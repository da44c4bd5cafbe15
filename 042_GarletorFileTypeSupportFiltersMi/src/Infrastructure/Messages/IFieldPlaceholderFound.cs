/*
 * Message describing a found field placeholder: field name, start and content sections,
 * instruction text, tag id, and dirty and multi-paragraph flags.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Infrastructure.Messages
{
	internal interface IFieldPlaceholderFound : IMessage
	{
		string FieldName { get; }

		string StartSection { get; set; }

		string ContentSection { get; set; }

		string InstructionText { get; }

		string TagId { get; }

		bool IsDirty { get; set; }

		bool IsOnMultipleParagraphs { get; }
	}
}
