using System.Collections.Generic;
using System.Globalization;
using Garletor.Core.Globalization;

namespace Garletor.MultiTerm.Desktop.Platform.InternalUI
{
    /// <summary>
    /// The dialog in which the user picks the language of the user interface.
    /// </summary>
    internal interface IUserInterfaceLanguageDialog : IDialog
    {
        CultureInfo SelectedUICultureInfo { get; set; }

        void SetAvailableUILanguages(IList<Language> languages);
    }
}
