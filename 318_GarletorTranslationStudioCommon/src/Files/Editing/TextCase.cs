namespace Garletor.TranslationStudio.Common.Files.Editing
{
    /// <summary>
    /// Values are 0 to 3 in declared order, so reordering the members renumbers them.
    /// </summary>
    public enum TextCase
    {
        Lowercase,       // Changes all text to Lowercase. This value is the default.
        Uppercase,       //Changes all text to Uppercase.
        Title,           //Changes the first letter of each word to uppercase and the remaining letters to lowercase.
        Togglecase,      //Changes the case of each letter to its opposite.
    }
}
