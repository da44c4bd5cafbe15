/*
 * Contract that takes characters one at a time with their index, then is told to clean up.
 */
namespace Garletor.FileTypeSupport.Filters.Markdown.Services.Writer.CharacterEscaping
{
    internal interface IEscapeStateHandler
    {
        void ProcessChar(char character, int index);
        void CleanUp();
    }
}
