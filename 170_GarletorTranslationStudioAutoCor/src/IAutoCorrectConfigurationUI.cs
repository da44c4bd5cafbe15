using System;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.AutoCorrect.Api
{
    /// <summary>
    /// Settings panel for one target language; raises ConfigurationChanged when the user edits a
    /// value.
    /// </summary>
    public interface IAutoCorrectConfigurationUI
    {
        event EventHandler ConfigurationChanged;
        System.Globalization.CultureInfo TargetLanguage { get; set; }

        // UI to display in the configuration page of Studio
        UserControl AutoCorrectConfigurationControl { get; }
    }
}
