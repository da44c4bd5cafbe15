/*
 * Wraps a user interface language picker preloaded with six cultures given by numeric identifier,
 * and exposes the chosen culture either as a CultureInfo or as its numeric identifier. The
 * constructor fills the list before any call can show the dialog. Both selection properties read
 * and write the same underlying selected culture.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Desktop.Platform.WinForms;
using System.Windows.Forms;
using System.Globalization;

namespace Garletor.MultiTerm.Client.UI
{
    public class LanguageDialog : ILanguageDialog
    {
        readonly UserInterfaceLanguageDialog _UserInterfaceLanguageDialog = new UserInterfaceLanguageDialog();

        public LanguageDialog()
        {
            var availableUiLanguages = new List<Language>
            {
                new Language(new CultureInfo(2052)),
                new Language(new CultureInfo(1033)),
                new Language(new CultureInfo(1036)),
                new Language(new CultureInfo(1031)),
                new Language(new CultureInfo(1041)),
                new Language(new CultureInfo(1034)),
            };

            // Registered once here, so every later ShowDialog offers the same six choices.
            _UserInterfaceLanguageDialog.SetAvailableUILanguages(availableUiLanguages);
        }

        public bool ShowLanguageDialog()
        {
            return (ShowDialog() == DialogResult.OK);
        }

        public DialogResult ShowDialog()
        {
            return _UserInterfaceLanguageDialog.ShowDialog();
        }

        public int SelectedLcid
        {
            // Derived from SelectedCulture, so setting either property changes what the other one
            // returns.
            get => SelectedCulture.LCID;
            set => _UserInterfaceLanguageDialog.SelectedUICultureInfo = new CultureInfo(value);
        }

        public CultureInfo SelectedCulture
        {
            get => _UserInterfaceLanguageDialog.SelectedUICultureInfo;
            set => _UserInterfaceLanguageDialog.SelectedUICultureInfo = value;
        }
    }
}
