namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
    /// <summary>
    /// An embedding or override control character the writer opened markup for, and whether it
    /// sets left-to-right text.
    /// </summary>
    internal class BidiFormatting
    {
        public BidiFormatting(char bidiCharacter, bool hasLtrDirection)
        {
            BidiCharacter = bidiCharacter;
            HasLtrDirection = hasLtrDirection;
        }

        public char BidiCharacter { get; }

        public bool HasLtrDirection { get; }
    }
}
