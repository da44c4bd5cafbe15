namespace Garletor.Core.Globalization
{
    /// <summary>
    /// Define the language format, English name, ISO code, Native name
    /// </summary>
    public enum LanguageFormat
    {
        /// <summary>
        /// English name
        /// </summary>
        EnglishName,
        /// <summary>
        /// Native name
        /// </summary>
        NativeName,
        /// <summary>
        /// ISO code
        /// </summary>
        ISOCode,
    }
}
