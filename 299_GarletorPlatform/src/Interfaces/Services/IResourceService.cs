using System.Collections.Generic;
using System.Globalization;

namespace Garletor.Platform.Interfaces.Services
{
    /// <summary>
    /// The user interface languages the application has, and the help languages that go with them.
    /// </summary>
    public interface IResourceService
    {
        CultureInfo UILanguage { get; set; }

        IList<string> SupportedLanguages { get; }

        IList<string> SupportedDocsLanguages { get; }

        /// <summary>
        /// The help language to use for a user interface language.
        /// </summary>
        string GetMappedUiToDocsLanguage(string language);
    }
}
