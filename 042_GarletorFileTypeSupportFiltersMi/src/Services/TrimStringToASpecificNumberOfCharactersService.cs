using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    /// <summary>
    /// Shortens a text shown on a tag (a content control's title or tag) to the given number of
    /// characters, marking that it was shortened.
    /// </summary>
    internal class TrimStringToASpecificNumberOfCharactersService
    {
        public virtual string ProcessString(string text, int numberOfCharacters)
        {
            return string.IsNullOrEmpty(text) ? text : text.TrimStringForDrarovexDisplay(numberOfCharacters);
        }
    }
}
