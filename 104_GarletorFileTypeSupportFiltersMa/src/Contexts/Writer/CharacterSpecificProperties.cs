/*
 * Tracks the previous character and a whitespace-state flag; the flag starts true, and Reset
 * restores it and sets PreviousChar to '\0'.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Contexts.Writer
{
	internal class CharacterSpecificProperties
	{
		public char PreviousChar { get; set; }
		public bool IsInFirstThreeCharsWhitespaceState { get; set; }

		public CharacterSpecificProperties()
		{
			IsInFirstThreeCharsWhitespaceState = true;
		}

		public void Reset()
		{
			IsInFirstThreeCharsWhitespaceState = true;
			PreviousChar = '\0';
		}
	}
}
