/*
 * Holds an index and a text for special characters, both set at construction; unlike the other
 * messages it does not implement IMessage.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages
{
	internal class SpecialCharactersFound
	{
		public SpecialCharactersFound(int specialCharacterIndex, string specialCharactersText)
		{
			AtIndex = specialCharacterIndex;

			InText = specialCharactersText;
		}

		public int AtIndex { get; private set; }

		public string InText { get; private set; }
	}
}
