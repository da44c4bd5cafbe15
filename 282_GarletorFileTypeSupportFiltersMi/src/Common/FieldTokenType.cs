namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{
	/// <summary>
	/// This enum class defines the possible field token types.
	/// </summary>
	public enum FieldTokenType
	{
		/// <summary>
		/// A token that is on the leftmost in the instruction.
		/// </summary>
		InstructionToken,
		/// <summary>
		/// A token that is a word beginning with a backslash.
		/// </summary>
		SwitchToken,
		/// <summary>
		/// A non-leftmost token that is not preceded by a switch token.
		/// </summary>
		ValueToken,
		/// <summary>
		/// A token that is composed of A-Z a-z 0-9 and the 7-bit punctuation characters <>,.-_=+<=>/\^`|%~ and @,
		/// containing UnicodeCategory Letter, Decimal Digit number or Space Separator.
		/// </summary>
		SpaceToken
	}
}
