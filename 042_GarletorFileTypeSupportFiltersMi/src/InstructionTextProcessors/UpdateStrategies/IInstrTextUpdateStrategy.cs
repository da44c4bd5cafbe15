/*
 * Strategy that returns updated instruction text from an untyped argument object.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
	internal interface IInstrTextUpdateStrategy
	{
		string UpdateInstructionText(object arguments);
	}
}
