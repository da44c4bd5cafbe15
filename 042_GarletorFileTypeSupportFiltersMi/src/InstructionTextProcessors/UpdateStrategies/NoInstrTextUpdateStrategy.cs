/*
 * Returns the arguments' instruction text unchanged, for fields that need no update.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.InstructionTextProcessors.UpdateStrategies
{
	internal class NoInstrTextUpdateStrategy : IInstrTextUpdateStrategy
	{
		public string UpdateInstructionText(dynamic arguments)
		{
			return arguments.InstructionText;
		}
	}
}
