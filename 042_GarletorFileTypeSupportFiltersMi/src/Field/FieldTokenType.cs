/*
 * Token kinds in field instruction text: instruction, switch, value and space.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Field
{
	public enum FieldTokenType
	{
		InstructionToken,

		SwitchToken,

		ValueToken,

		SpaceToken
	}
}
